// Stand-in for the drawables of Android.Widget.ProgressBar (see Android.Widget/ProgressBar.cs): a progress drawable
// made of background / secondary progress / progress layers, an indeterminate drawable.
using Android.Graphics.Drawables;

namespace Android.Widget
{
    public partial class ProgressBar
    {
        Drawable progressDrawable, indeterminateDrawable;
        public Drawable ProgressDrawable
        {
            get => progressDrawable ?? (progressDrawable = new LayerDrawable(new Drawable[] { new Drawable(), new Drawable(), new Drawable() }));
            set => progressDrawable = value;
        }
        public Drawable IndeterminateDrawable { get => indeterminateDrawable ?? (indeterminateDrawable = new Drawable()); set => indeterminateDrawable = value; }
    }
}
