// Stand-in for Android.Support.V4.App.FragmentTransaction: records add/replace/remove/hide/show and runs them on commit.
// The logic is Android.App.FragmentTransactionBase's, shared with Android.App.FragmentTransaction.
using System;
using Android.Runtime;

namespace Android.Support.V4.App
{
    public partial class FragmentTransaction : Android.App.FragmentTransactionBase<Fragment, FragmentManager, FragmentTransaction, FragmentActivity>
    {
        internal FragmentTransaction(FragmentManager manager) : base(manager) { }
        protected FragmentTransaction(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
