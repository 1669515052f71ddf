using Android.Content;
using Android.Util;
using Android.Widget;

namespace CrossCarrier.Droid
{
    // The Messages tab (layout SecureMessagingTabView) with its unread count badge; MainActivity sets the count.
    public class MessagesTabLayout : LinearLayout
    {
        public static int MessageCount;

        public MessagesTabLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
