// Stand-in for Android.Support.V4.App.Fragment: its FragmentManager drives the lifecycle
// (OnAttach, OnCreate, OnCreateView, OnViewCreated, OnActivityCreated, OnStart, OnResume … OnDestroy, OnDetach).
// The logic is Android.App.FragmentBase's, shared with Android.App.Fragment.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Support.V4.App
{
    public partial class Fragment : Android.App.FragmentBase<Fragment, FragmentManager, FragmentTransaction, FragmentActivity>
    {
        public Fragment() { }
        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal override FragmentManager NewChildManager() => new FragmentManager(Activity, this);
        public virtual void OnActivityResult(int requestCode, int resultCode, Intent data) { }
        public void StartActivityForResult(Intent intent, int requestCode) => RequireActivity().StartActivityFromFragment(this, intent, requestCode);
    }
}
