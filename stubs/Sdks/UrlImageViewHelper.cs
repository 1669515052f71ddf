// Stand-in for the UrlImageViewHelper component (namespace Koush; older releases: namespace UrlImageViewHelper):
// SetUrlDrawable shows the placeholder drawable and remembers the url on the view. Nothing is downloaded.
using Android.Graphics.Drawables;
using Android.Widget;

namespace Koush
{
    public static class UrlImageViewHelper
    {
        // key of the view's keyed tag that holds the url
        const int UrlTagKey = 0x7f0f0001;

        public static void SetUrlDrawable(this ImageView imageView, string url, Drawable defaultDrawable, long cacheDurationMs)
        {
            if (defaultDrawable != null) imageView.SetImageDrawable(defaultDrawable);
            imageView.SetTag(UrlTagKey, url);
        }
    }
}
