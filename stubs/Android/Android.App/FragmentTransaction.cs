// Stand-in for Android.App.FragmentTransaction: records add/replace/remove/hide/show and runs them on commit.
// FragmentTransactionBase holds all of it, shared with Android.Support.V4.App.FragmentTransaction (an unrelated type in Xamarin).
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.App
{
    public partial class FragmentTransaction : FragmentTransactionBase<Fragment, FragmentManager, FragmentTransaction, Activity>
    {
        internal FragmentTransaction(FragmentManager manager) : base(manager) { }
        protected FragmentTransaction(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    // Stand-in only: the FragmentTransaction of Android.App and of Android.Support.V4.App, typed by each one's own classes.
    public abstract class FragmentTransactionBase<TFragment, TManager, TTransaction, TActivity> : Java.Lang.Object, FragmentManagerBase<TFragment, TManager, TTransaction, TActivity>.IBackStackEntry
        where TFragment : FragmentBase<TFragment, TManager, TTransaction, TActivity>
        where TManager : FragmentManagerBase<TFragment, TManager, TTransaction, TActivity>
        where TTransaction : FragmentTransactionBase<TFragment, TManager, TTransaction, TActivity>
        where TActivity : Activity
    {
        readonly TManager manager;
        internal readonly List<FragmentOp<TFragment>> ops = new List<FragmentOp<TFragment>>();
        internal bool addToBackStack;
        static int nextId;

        private protected FragmentTransactionBase(TManager manager) { this.manager = manager; }
        private protected FragmentTransactionBase(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public string Name { get; private set; }
        public int Id { get; } = ++nextId;
        TTransaction Self => (TTransaction)this;

        TTransaction Op(OpKind kind, TFragment f, int container = 0, string tag = null)
        {
            ops.Add(new FragmentOp<TFragment> { Kind = kind, Fragment = f, ContainerId = container, Tag = tag });
            return Self;
        }

        public TTransaction Add(int containerViewId, TFragment fragment) => Op(OpKind.Add, fragment, containerViewId);
        public TTransaction Add(int containerViewId, TFragment fragment, string tag) => Op(OpKind.Add, fragment, containerViewId, tag);
        public TTransaction Add(TFragment fragment, string tag) => Op(OpKind.Add, fragment, 0, tag);
        public TTransaction Replace(int containerViewId, TFragment fragment) => Op(OpKind.Replace, fragment, containerViewId);
        public TTransaction Replace(int containerViewId, TFragment fragment, string tag) => Op(OpKind.Replace, fragment, containerViewId, tag);
        public TTransaction Remove(TFragment fragment) => Op(OpKind.Remove, fragment);
        public TTransaction Hide(TFragment fragment) => Op(OpKind.Hide, fragment);
        public TTransaction Show(TFragment fragment) => Op(OpKind.Show, fragment);
        public TTransaction Detach(TFragment fragment) => Remove(fragment);
        public TTransaction Attach(TFragment fragment) => Op(OpKind.Add, fragment, fragment.containerId, fragment.Tag);
        public TTransaction AddToBackStack(string name) { addToBackStack = true; Name = name; return Self; }
        public TTransaction DisallowAddToBackStack() => Self;
        public TTransaction SetCustomAnimations(int enter, int exit) => Self;
        public TTransaction SetCustomAnimations(int enter, int exit, int popEnter, int popExit) => Self;
        public TTransaction SetTransition(int transit) => Self;
        public TTransaction SetReorderingAllowed(bool reorderingAllowed) => Self;
        public const int TransitFragmentFade = 4099;
        public const int TransitFragmentOpen = 4097;
        public const int TransitFragmentClose = 8194;

        public int Commit() { manager.Schedule(Self); return addToBackStack ? Id : -1; }
        public int CommitAllowingStateLoss() => Commit();
        public void CommitNow() => manager.Run(Self, false);
        public void CommitNowAllowingStateLoss() => CommitNow();
        public bool IsEmpty => ops.Count == 0;
    }
}
