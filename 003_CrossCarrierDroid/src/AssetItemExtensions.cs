using Android.Graphics.Drawables;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// The Android side of the core's AssetItem.
    /// </summary>
    public static class AssetItemExtensions
    {
        /// <summary>
        /// The picture a recommendation's header shows. Nothing in the app makes one (no recommendation art ships
        /// with it and no code sets one), so there is none and the header logo stays empty.
        /// </summary>
        public static Drawable RecommendationImage(this AssetItem assetItem)
        {
            return null;
        }
    }
}
