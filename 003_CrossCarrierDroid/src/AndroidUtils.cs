using Android.Content;
using Android.Views.Accessibility;

namespace CrossCarrier.Droid
{
    public static class AndroidUtils
    {
        // TalkBack (touch exploration) is on.
        public static bool IsAccessibilityTalkBackEnabled(Context context)
        {
            var manager = (AccessibilityManager)context.GetSystemService(Context.AccessibilityService);
            return manager != null && manager.IsEnabled && manager.IsTouchExplorationEnabled;
        }
    }
}
