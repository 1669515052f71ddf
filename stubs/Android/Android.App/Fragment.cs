// Stand-in for Android.App.Fragment: its FragmentManager drives the lifecycle
// (OnAttach, OnCreate, OnCreateView, OnViewCreated, OnActivityCreated, OnStart, OnResume … OnDestroy, OnDetach).
// FragmentBase holds what it shares with Android.Support.V4.App.Fragment (an unrelated type in Xamarin).
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public partial class Fragment : FragmentBase<Fragment, FragmentManager, FragmentTransaction, Activity>
    {
        public Fragment() { }
        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal override FragmentManager NewChildManager() => new FragmentManager(Activity, this);
        public virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public void StartActivityForResult(Intent intent, int requestCode) => RequireActivity().StartActivityFromFragment(this, intent, requestCode);
    }

    // Stand-in only: the Fragment of Android.App and of Android.Support.V4.App, typed by each one's own classes.
    public abstract class FragmentBase<TFragment, TManager, TTransaction, TActivity> : Java.Lang.Object
        where TFragment : FragmentBase<TFragment, TManager, TTransaction, TActivity>
        where TManager : FragmentManagerBase<TFragment, TManager, TTransaction, TActivity>
        where TTransaction : FragmentTransactionBase<TFragment, TManager, TTransaction, TActivity>
        where TActivity : Activity
    {
        private protected FragmentBase() { }
        private protected FragmentBase(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal int state; // 0 none, 1 created, 2 view created, 3 started, 4 resumed
        internal int containerId;
        internal TManager childManager;
        internal View view;

        public TActivity Activity { get; internal set; }
        public Context Context => Activity;
        public View View => view;
        public Bundle Arguments { get; set; }
        public string Tag { get; internal set; }
        public int Id => containerId;
        public TManager FragmentManager { get; internal set; }
        public TManager ChildFragmentManager => childManager ?? (childManager = NewChildManager());
        internal abstract TManager NewChildManager();
        public TFragment ParentFragment { get; internal set; }
        public bool IsAdded => Activity != null && state > 0 && !IsRemoving;
        public bool IsRemoving { get; internal set; }
        public bool IsDetached { get; internal set; }
        public bool IsHidden { get; internal set; }
        public bool IsResumed => state == 4;
        public bool IsVisible => IsAdded && !IsHidden && view != null && view.IsShown;
        public bool IsInLayout => false;
        public bool HasOptionsMenu { get; set; }
        public bool RetainInstance { get; set; }
        public virtual bool UserVisibleHint { get; set; } = true;
        public Android.Content.Res.Resources Resources => (Activity ?? throw new InvalidOperationException("Fragment " + this + " not attached to a context.")).Resources;
        public LayoutInflater LayoutInflater => LayoutInflater.From(Activity);
        public TActivity RequireActivity() => Activity ?? throw new InvalidOperationException("Fragment " + this + " not attached to an activity.");
        public Context RequireContext() => RequireActivity();
        public string GetString(int resId) => Resources.GetString(resId);
        public string GetString(int resId, params Java.Lang.Object[] formatArgs) => Resources.GetString(resId, formatArgs);
        public void SetHasOptionsMenu(bool hasMenu) => HasOptionsMenu = hasMenu;
        public TFragment TargetFragment { get; private set; }
        public int TargetRequestCode { get; private set; }
        public void SetTargetFragment(TFragment fragment, int requestCode) { TargetFragment = fragment; TargetRequestCode = requestCode; }
        public void SetMenuVisibility(bool menuVisible) { }

        public virtual void OnAttach(Context context) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnDetach() { }
        public virtual void OnHiddenChanged(bool hidden) { }
        public virtual void OnSaveInstanceState(Bundle outState) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater) { }
        public virtual void OnPrepareOptionsMenu(IMenu menu) { }
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public void StartActivity(Intent intent) => RequireActivity().StartActivity(intent);
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            var granted = new Permission[permissions.Length];
            Looper.MainLooper.Post(() => OnRequestPermissionsResult(requestCode, permissions, granted));
        }
        public bool ShouldShowRequestPermissionRationale(string permission) => false;
    }
}
