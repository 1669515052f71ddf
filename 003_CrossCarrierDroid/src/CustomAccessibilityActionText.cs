/*
 * Accessibility delegate that adds an action carrying a caller-supplied label to a view's node
 * info; ClaimsFilterAdapter attaches it to filter rows with a localized toggle label.
 */
using Android.Support.V4.View;
using Android.Support.V4.View.Accessibility;
using Android.Views;
using CrossCarrier.Localizations;
using Java.Interop;

namespace CrossCarrier.Droid
{
    public class CustomAccessibilityActionText : AccessibilityDelegateCompat
    {
        Java.Lang.ICharSequence actionText;
        public CustomAccessibilityActionText(string actionText)
        {
            this.actionText = new Java.Lang.String(actionText);
        }

        public override void OnInitializeAccessibilityNodeInfo(View host, AccessibilityNodeInfoCompat info)
        {
            base.OnInitializeAccessibilityNodeInfo(host, info);
            // Action id 16 is paired with the stored label each time node info is built.
            AccessibilityNodeInfoCompat.AccessibilityActionCompat action = new AccessibilityNodeInfoCompat.AccessibilityActionCompat(16, actionText);
            info.AddAction(action);
        }

    }
}
