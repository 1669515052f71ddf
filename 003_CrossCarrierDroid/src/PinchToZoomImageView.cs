using Android.Content;
using Android.Util;
using Android.Widget;

namespace CrossCarrier.Droid
{
    // The ID card image of the full-screen view (IdCardPagerAdapterItemLayout), which the member can zoom.
    public class PinchToZoomImageView : ImageView
    {
        public PinchToZoomImageView(Context context) : base(context)
        {
        }

        public PinchToZoomImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
