// Stand-in for Android.Support.V4.App.FragmentManager: the fragments of an activity (or of a parent fragment),
// their back stack, and the lifecycle moves that follow the host's state. Transactions run on the main Looper.
// The logic is Android.App.FragmentManagerBase's, shared with Android.App.FragmentManager.
using System;
using Android.Runtime;

namespace Android.Support.V4.App
{
    public partial class FragmentManager : Android.App.FragmentManagerBase<Fragment, FragmentManager, FragmentTransaction, FragmentActivity>
    {
        internal FragmentManager(FragmentActivity activity, Fragment parent) : base(activity, parent) { }
        protected FragmentManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        internal override FragmentTransaction NewTransaction() => new FragmentTransaction(this);
    }
}
