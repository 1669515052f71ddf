// Stand-in for Android.Support.V4.App.FragmentPagerAdapter / FragmentStatePagerAdapter: each page is a fragment added
// into the pager (by the pager's id) through the fragment manager.
using System;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V4.App
{
    public abstract partial class FragmentPagerAdapter : Android.Support.V4.View.PagerAdapter
    {
        readonly FragmentManager manager;
        protected FragmentPagerAdapter(FragmentManager fm) { manager = fm; }
        protected FragmentPagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract Fragment GetItem(int position);
        public virtual long GetItemId(int position) => position;

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            if (container.Id == Android.Views.View.NoId) throw new InvalidOperationException("ViewPager with adapter " + this + " requires a view id");
            var tag = "android:switcher:" + container.Id + ":" + GetItemId(position);
            var f = manager.FindFragmentByTag(tag) ?? GetItem(position);
            if (!f.IsAdded) manager.BeginTransaction().Add(container.Id, f, tag).CommitNowAllowingStateLoss();
            return f;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            if (@object is Fragment f && f.IsAdded) manager.BeginTransaction().Remove(f).CommitNowAllowingStateLoss();
        }

        public override bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object) => (@object as Fragment)?.View == view;
    }

    public abstract partial class FragmentStatePagerAdapter : Android.Support.V4.View.PagerAdapter
    {
        readonly FragmentManager manager;
        protected FragmentStatePagerAdapter(FragmentManager fm) { manager = fm; }
        protected FragmentStatePagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract Fragment GetItem(int position);

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            if (container.Id == Android.Views.View.NoId) throw new InvalidOperationException("ViewPager with adapter " + this + " requires a view id");
            var f = GetItem(position);
            manager.BeginTransaction().Add(container.Id, f).CommitNowAllowingStateLoss();
            return f;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            if (@object is Fragment f && f.IsAdded) manager.BeginTransaction().Remove(f).CommitNowAllowingStateLoss();
        }

        public override bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object) => (@object as Fragment)?.View == view;
    }

    // Stand-in for Android.Support.V4.App.ActivityCompat: permissions go through the activity (the host grants them).
    public partial class ActivityCompat : Android.Support.V4.Content.ContextCompat
    {
        protected ActivityCompat(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public static void RequestPermissions(Android.App.Activity activity, string[] permissions, int requestCode) => activity.RequestPermissions(permissions, requestCode);
    }

    // Stand-in for Android.Support.V4.App.NavUtils: going up from an activity finishes it (its parent is below it in the host's stack).
    public partial class NavUtils : Java.Lang.Object
    {
        protected NavUtils(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public static void NavigateUpFromSameTask(Android.App.Activity sourceActivity) => sourceActivity.Finish();
    }
}
