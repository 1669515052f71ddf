// Stand-in for Android.Support.V4.App.FragmentTransaction: records add/replace/remove/hide/show and runs them on commit.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;
    public partial class FragmentTransaction : Java.Lang.Object, FragmentManager.IBackStackEntry
    {
        readonly FragmentManager manager;
        internal readonly List<FragmentManager.Op> ops = new List<FragmentManager.Op>();
        internal bool addToBackStack;
        static int nextId;

        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }
        protected FragmentTransaction(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public string Name { get; private set; }
        public int Id { get; } = ++nextId;

        FragmentTransaction Op(FragmentManager.OpKind kind, Fragment f, int container = 0, string tag = null)
        {
            ops.Add(new FragmentManager.Op { Kind = kind, Fragment = f, ContainerId = container, Tag = tag });
            return this;
        }

        public FragmentTransaction Add(int containerViewId, Fragment fragment) => Op(FragmentManager.OpKind.Add, fragment, containerViewId);
        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) => Op(FragmentManager.OpKind.Add, fragment, containerViewId, tag);
        public FragmentTransaction Add(Fragment fragment, string tag) => Op(FragmentManager.OpKind.Add, fragment, 0, tag);
        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Op(FragmentManager.OpKind.Replace, fragment, containerViewId);
        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) => Op(FragmentManager.OpKind.Replace, fragment, containerViewId, tag);
        public FragmentTransaction Remove(Fragment fragment) => Op(FragmentManager.OpKind.Remove, fragment);
        public FragmentTransaction Hide(Fragment fragment) => Op(FragmentManager.OpKind.Hide, fragment);
        public FragmentTransaction Show(Fragment fragment) => Op(FragmentManager.OpKind.Show, fragment);
        public FragmentTransaction Detach(Fragment fragment) => Remove(fragment);
        public FragmentTransaction Attach(Fragment fragment) => Op(FragmentManager.OpKind.Add, fragment, fragment.containerId, fragment.Tag);
        public FragmentTransaction AddToBackStack(string name) { addToBackStack = true; Name = name; return this; }
        public FragmentTransaction DisallowAddToBackStack() => this;
        public FragmentTransaction SetCustomAnimations(int enter, int exit) => this;
        public FragmentTransaction SetCustomAnimations(int enter, int exit, int popEnter, int popExit) => this;
        public FragmentTransaction SetTransition(int transit) => this;
        public FragmentTransaction SetReorderingAllowed(bool reorderingAllowed) => this;
        public const int TransitFragmentFade = 4099;
        public const int TransitFragmentOpen = 4097;
        public const int TransitFragmentClose = 8194;

        public int Commit() { manager.Schedule(this); return addToBackStack ? Id : -1; }
        public int CommitAllowingStateLoss() => Commit();
        public void CommitNow() => manager.Run(this, false);
        public void CommitNowAllowingStateLoss() => CommitNow();
        public bool IsEmpty => ops.Count == 0;
    }
}
