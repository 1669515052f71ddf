// Stand-in for Android.Support.V4.View.ViewCompat, AccessibilityDelegateCompat and
// Android.Support.V4.View.Accessibility.AccessibilityNodeInfoCompat: the delegate is kept on the view and asked for its node info.
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V4.View
{
    using View = Android.Views.View;
    using Android.Support.V4.View.Accessibility;

    public partial class ViewCompat : Java.Lang.Object
    {
        protected ViewCompat(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<View, AccessibilityDelegateCompat> delegates = new System.Runtime.CompilerServices.ConditionalWeakTable<View, AccessibilityDelegateCompat>();

        public static void SetAccessibilityDelegate(View v, AccessibilityDelegateCompat @delegate)
        {
            delegates.Remove(v);
            if (@delegate != null) delegates.Add(v, @delegate);
        }

        // Stand-in only: the node info a screen reader would get for the view (its delegate's actions).
        public static AccessibilityNodeInfoCompat HostNodeInfo(View v)
        {
            var info = new AccessibilityNodeInfoCompat { ContentDescription = v.ContentDescription };
            if (delegates.TryGetValue(v, out var d)) d.OnInitializeAccessibilityNodeInfo(v, info);
            return info;
        }

        // no scrolling in the host: a view is always at its top
        public static bool CanScrollVertically(View v, int direction) => false;
    }

    public partial class AccessibilityDelegateCompat : Java.Lang.Object
    {
        public AccessibilityDelegateCompat() { }
        protected AccessibilityDelegateCompat(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual void OnInitializeAccessibilityNodeInfo(View host, AccessibilityNodeInfoCompat info) { }
    }
}

namespace Android.Support.V4.View.Accessibility
{
    public partial class AccessibilityNodeInfoCompat : Java.Lang.Object
    {
        public AccessibilityNodeInfoCompat() { }
        protected AccessibilityNodeInfoCompat(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public string ContentDescription { get; set; }
        // Stand-in only: the actions added.
        public readonly List<AccessibilityActionCompat> Actions = new List<AccessibilityActionCompat>();
        public void AddAction(AccessibilityActionCompat action) => Actions.Add(action);

        public partial class AccessibilityActionCompat : Java.Lang.Object
        {
            public AccessibilityActionCompat(int actionId, Java.Lang.ICharSequence label) { Id = actionId; Label = label?.ToString(); }
            protected AccessibilityActionCompat(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public int Id { get; }
            public string Label { get; }
        }
    }
}
