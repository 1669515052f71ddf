// Stand-in for Android.Support.V4.App.FragmentActivity: an activity with a SupportFragmentManager whose
// fragments follow the activity's lifecycle; Back pops the fragment back stack first.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;
    public partial class FragmentActivity : Android.App.Activity
    {
        FragmentManager manager;
        readonly Dictionary<int, Fragment> fragmentRequests = new Dictionary<int, Fragment>();

        public FragmentActivity() { }
        protected FragmentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public FragmentManager SupportFragmentManager => manager ?? (manager = new FragmentManager(this, null));

        internal override void PerformCreate(Bundle b) { base.PerformCreate(b); SupportFragmentManager.SetHostState(2); }
        internal override void PerformStart() { SupportFragmentManager.ExecutePendingTransactions(); base.PerformStart(); SupportFragmentManager.SetHostState(3); }
        internal override void PerformResume() { base.PerformResume(); SupportFragmentManager.ExecutePendingTransactions(); SupportFragmentManager.SetHostState(4); }
        internal override void PerformPause() { SupportFragmentManager.SetHostState(3); base.PerformPause(); }
        internal override void PerformStop() { SupportFragmentManager.SetHostState(2); base.PerformStop(); }
        internal override void PerformDestroy() { SupportFragmentManager.SetHostState(0); base.PerformDestroy(); }

        public override void OnBackPressed()
        {
            if (!SupportFragmentManager.PopBackStackImmediate()) base.OnBackPressed();
        }

        public override void InvalidateOptionsMenu()
        {
            base.InvalidateOptionsMenu();
            if (optionsMenu != null && manager != null) manager.DispatchCreateOptionsMenu(optionsMenu, MenuInflater);
        }
        public void SupportInvalidateOptionsMenu() => InvalidateOptionsMenu();

        public override bool OnOptionsItemSelected(IMenuItem item) => (manager != null && manager.DispatchOptionsItemSelected(item)) || base.OnOptionsItemSelected(item);

        internal void StartActivityFromFragment(Fragment fragment, Intent intent, int requestCode)
        {
            if (requestCode >= 0) fragmentRequests[requestCode] = fragment;
            StartActivityForResult(intent, requestCode);
        }

        protected override void OnActivityResult(int requestCode, Android.App.Result resultCode, Intent data)
        {
            if (fragmentRequests.TryGetValue(requestCode, out var f)) { fragmentRequests.Remove(requestCode); f.OnActivityResult(requestCode, (int)resultCode, data); }
        }
    }
}
