// Stand-in for XamSvg (Softlion's SVG drawables for Xamarin.Android: XamSvg, XamSvg.Shared.Cross). There is no renderer:
// a drawable made from a raw SVG resource remembers that resource and the size asked for.
using Android.Content.Res;
using Android.Graphics.Drawables;
using XamSvg.Shared.Cross;

namespace XamSvg.Shared.Cross
{
    // The fill modes the app asks for.
    public enum SvgFillMode
    {
        Fit, Fill, FitCenter, FitInside, AspectFit, ScaleToFit, SCALE_TO_FIT, ScaleIn, Scaling, Resize, ResizeToFit,
        HorizontalCenter, HorizontalFillWithAspectRatio, Neither, Overlay, SrcIn, Color, USE_BITMAP_SIZE, Destop,
    }
}

namespace XamSvg
{
    public interface ISvgColorMapper { }

    public class SvgBitmapDrawable : Drawable
    {
        public SvgBitmapDrawable(int rawResourceId, int width, int height)
        {
            ResourceId = rawResourceId;
            ForcedSize = new System.Drawing.Size(width, height);
        }

        // The size it is drawn at (0 x 0: the SVG's own size).
        public System.Drawing.Size ForcedSize { get; set; }
    }

    public static class SvgFactory
    {
        public static SvgBitmapDrawable GetDrawable(Resources res, int svgRawResourceId, int width = 0, int height = 0,
            ISvgColorMapper colorMapper = null, bool untouched = false, SvgFillMode svgLoadMode = SvgFillMode.Fit)
        {
            return new SvgBitmapDrawable(svgRawResourceId, width, height);
        }

        public static SvgBitmapDrawable GetDrawable(Resources res, int svgRawResourceId, bool untouched)
        {
            return GetDrawable(res, svgRawResourceId, 0, 0, null, untouched);
        }
    }

    // The library's view of the app's raw resources: as in Xamarin.Android, its ids are the app's ids of the same names.
    public partial class Resource
    {
        public partial class Raw
        {
            static int Id(string name) => ResourceTable.IdOf("raw", name);

            public static int close_x => Id(nameof(close_x));
            public static int virtual_care_small => Id(nameof(virtual_care_small));
            public static int virtual_care_doctor_on_demand => Id(nameof(virtual_care_doctor_on_demand));
            public static int blue_star => Id(nameof(blue_star));
            public static int person_heart => Id(nameof(person_heart));
            public static int medical_provider => Id(nameof(medical_provider));
        }
    }
}
