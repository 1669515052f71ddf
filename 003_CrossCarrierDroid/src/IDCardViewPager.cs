using Android.Content;
using Android.Support.V4.View;
using Android.Util;

namespace CrossCarrier.Droid
{
    // The pager of the full-screen ID card view (front and back), declared in fragment_full_view_id_card.
    public class IDCardViewPager : ViewPager
    {
        public IDCardViewPager(Context context) : base(context)
        {
        }

        public IDCardViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
