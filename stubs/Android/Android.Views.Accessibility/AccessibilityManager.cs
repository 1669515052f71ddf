// Stand-in for Android.Views.Accessibility.AccessibilityManager: the host runs no screen reader.
using System;
using Android.Runtime;

namespace Android.Views.Accessibility
{
    public partial class AccessibilityManager : Java.Lang.Object
    {
        // Stand-in only: the one the host's Context.GetSystemService(AccessibilityService) gives.
        public static readonly AccessibilityManager Instance = new AccessibilityManager();
        AccessibilityManager() { }
        protected AccessibilityManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public bool IsEnabled => false;
        public bool IsTouchExplorationEnabled => false;
    }
}
