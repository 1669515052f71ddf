// Stand-in for Android.App.FragmentManager: the fragments of an activity (or of a parent fragment),
// their back stack, and the lifecycle moves that follow the host's state. Transactions run on the main Looper.
// FragmentManagerBase holds all of it, shared with Android.Support.V4.App.FragmentManager (an unrelated type in Xamarin).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public partial class FragmentManager : FragmentManagerBase<Fragment, FragmentManager, FragmentTransaction, Activity>
    {
        internal FragmentManager(Activity activity, Fragment parent) : base(activity, parent) { }
        protected FragmentManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        internal override FragmentTransaction NewTransaction() => new FragmentTransaction(this);
    }

    // Stand-in only: the FragmentManager of Android.App and of Android.Support.V4.App, typed by each one's own classes.
    public abstract class FragmentManagerBase<TFragment, TManager, TTransaction, TActivity> : Java.Lang.Object
        where TFragment : FragmentBase<TFragment, TManager, TTransaction, TActivity>
        where TManager : FragmentManagerBase<TFragment, TManager, TTransaction, TActivity>
        where TTransaction : FragmentTransactionBase<TFragment, TManager, TTransaction, TActivity>
        where TActivity : Activity
    {
        readonly TActivity activity;
        readonly TFragment parent;
        readonly List<TFragment> added = new List<TFragment>();
        readonly List<TFragment> active = new List<TFragment>(); // added and not yet destroyed: the shown ones and those a back stack entry keeps
        readonly List<TTransaction> backStack = new List<TTransaction>();
        readonly List<TTransaction> pending = new List<TTransaction>();
        internal int hostState; // the state the fragments follow (see Fragment.state)

        private protected FragmentManagerBase(TActivity activity, TFragment parent) { this.activity = activity; this.parent = parent; }
        private protected FragmentManagerBase(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        internal abstract TTransaction NewTransaction();

        public partial interface IOnBackStackChangedListener : IJavaObject { void OnBackStackChanged(); }
        readonly List<IOnBackStackChangedListener> listeners = new List<IOnBackStackChangedListener>();
        public event EventHandler BackStackChanged;
        public void AddOnBackStackChangedListener(IOnBackStackChangedListener l) => listeners.Add(l);
        public void RemoveOnBackStackChangedListener(IOnBackStackChangedListener l) => listeners.Remove(l);
        void NotifyBackStack() { BackStackChanged?.Invoke(this, EventArgs.Empty); foreach (var l in listeners.ToArray()) l.OnBackStackChanged(); }

        public TTransaction BeginTransaction() => NewTransaction();
        public int BackStackEntryCount => backStack.Count;
        public IList<TFragment> Fragments => active.ToList();   // the support library's active list
        public bool IsDestroyed => hostState < 0;
        public TFragment FindFragmentByTag(string tag) => added.LastOrDefault(f => f.Tag == tag) ?? backStack.SelectMany(t => t.ops).Select(o => o.Fragment).LastOrDefault(f => f.Tag == tag);
        public TFragment FindFragmentById(int id) => added.LastOrDefault(f => f.containerId == id);
        public IBackStackEntry GetBackStackEntryAt(int index) => backStack[index];

        internal void Schedule(TTransaction t)
        {
            pending.Add(t);
            Android.OS.Looper.MainLooper.Post(() => ExecutePendingTransactions());
        }

        public bool ExecutePendingTransactions()
        {
            bool any = pending.Count > 0;
            while (pending.Count > 0) { var t = pending[0]; pending.RemoveAt(0); Run(t, false); }
            return any;
        }

        internal void Run(TTransaction t, bool reverse)
        {
            var ops = (reverse ? t.ops.AsEnumerable().Reverse() : t.ops).ToList();
            foreach (var op in ops)
            {
                var kind = op.Kind;
                if (reverse) kind = kind == OpKind.Add ? OpKind.Remove : kind == OpKind.Remove ? OpKind.Add : kind == OpKind.Hide ? OpKind.Show : kind == OpKind.Show ? OpKind.Hide : kind;
                switch (kind)
                {
                    case OpKind.Replace:
                        foreach (var old in added.Where(f => f.containerId == op.ContainerId).ToList())
                        { t.ops.Insert(t.ops.IndexOf(op), new FragmentOp<TFragment> { Kind = OpKind.Remove, Fragment = old, ContainerId = old.containerId }); Remove(old, t.addToBackStack); }
                        op.Kind = OpKind.Add;
                        Add(op.Fragment, op.ContainerId, op.Tag);
                        break;
                    case OpKind.Add: Add(op.Fragment, op.ContainerId != 0 ? op.ContainerId : op.Fragment.containerId, op.Tag ?? op.Fragment.Tag); break;
                    case OpKind.Remove: Remove(op.Fragment, !reverse && t.addToBackStack); break;
                    case OpKind.Hide: SetHidden(op.Fragment, true); break;
                    case OpKind.Show: SetHidden(op.Fragment, false); break;
                }
            }
            if (!reverse && t.addToBackStack) { backStack.Add(t); NotifyBackStack(); }
            // the options menu follows the fragments that are in
            if (activity != null && activity.State == 3) activity.InvalidateOptionsMenu();
        }

        void Add(TFragment f, int containerId, string tag)
        {
            f.containerId = containerId;
            f.Tag = tag;
            f.FragmentManager = (TManager)this;
            f.ParentFragment = parent;
            f.IsRemoving = false;
            if (!added.Contains(f)) added.Add(f);
            if (!active.Contains(f)) active.Add(f);
            MoveToState(f, hostState);
        }

        void Remove(TFragment f, bool keep)
        {
            added.Remove(f);
            f.IsRemoving = true;
            MoveToState(f, keep ? 1 : 0);
        }

        void SetHidden(TFragment f, bool hidden)
        {
            if (f.IsHidden == hidden) return;
            f.IsHidden = hidden;
            if (f.view != null) f.view.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
            f.OnHiddenChanged(hidden);
        }

        ViewGroup Container(TFragment f)
        {
            if (f.containerId == 0) return null;
            var v = parent != null ? parent.View?.FindViewById(f.containerId) : activity.FindViewById(f.containerId);
            return v as ViewGroup ?? throw new InvalidOperationException("No view found for id 0x" + f.containerId.ToString("x") + " (" + Android.Content.Res.ResourceTable.NameOf(f.containerId) + ") for fragment " + f.GetType().Name);
        }

        internal void MoveToState(TFragment f, int target)
        {
            while (f.state < target)
                switch (f.state)
                {
                    case 0: f.Activity = activity; f.OnAttach(activity); f.OnCreate(null); f.state = 1; break;
                    case 1:
                        var container = Container(f);
                        f.view = f.OnCreateView(LayoutInflater.From(activity), container, null);
                        if (f.view != null)
                        {
                            if (container != null) { if (f.view.Parent is ViewGroup p) p.RemoveView(f.view); container.AddView(f.view); }
                            if (f.IsHidden) f.view.Visibility = ViewStates.Gone;
                            f.OnViewCreated(f.view, null);
                        }
                        f.OnActivityCreated(null);
                        f.state = 2;
                        f.childManager?.SetHostState(2);
                        break;
                    case 2: f.OnStart(); f.state = 3; f.childManager?.SetHostState(3); break;
                    case 3: f.OnResume(); f.state = 4; f.childManager?.SetHostState(4); break;
                }
            while (f.state > target)
                switch (f.state)
                {
                    case 4: f.childManager?.SetHostState(3); f.OnPause(); f.state = 3; break;
                    case 3: f.childManager?.SetHostState(2); f.OnStop(); f.state = 2; break;
                    case 2:
                        f.childManager?.SetHostState(1);
                        f.OnDestroyView();
                        if (f.view?.Parent is ViewGroup p) p.RemoveView(f.view);
                        f.view = null; f.state = 1; break;
                    case 1: f.childManager?.SetHostState(0); f.OnDestroy(); f.OnDetach(); f.Activity = null; f.state = 0; active.Remove(f); break;
                }
        }

        internal void SetHostState(int state)
        {
            hostState = state;
            foreach (var f in added.ToList()) MoveToState(f, state);
        }

        // Stand-in only: the options-menu calls go to the fragments that have one.
        internal void DispatchCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            foreach (var f in added.ToList()) if (f.HasOptionsMenu && !f.IsHidden) { f.OnCreateOptionsMenu(menu, inflater); f.childManager?.DispatchCreateOptionsMenu(menu, inflater); }
        }

        internal bool DispatchOptionsItemSelected(IMenuItem item)
        {
            foreach (var f in added.ToList()) if (f.HasOptionsMenu && !f.IsHidden && (f.OnOptionsItemSelected(item) || (f.childManager?.DispatchOptionsItemSelected(item) ?? false))) return true;
            return false;
        }

        public void PopBackStack() => Android.OS.Looper.MainLooper.Post(() => PopBackStackImmediate());
        public void PopBackStack(string name, int flags) => Android.OS.Looper.MainLooper.Post(() => PopBackStackImmediate(name, flags));
        public void PopBackStack(int id, int flags) => PopBackStack();
        public const int PopBackStackInclusive = 1;

        public bool PopBackStackImmediate()
        {
            ExecutePendingTransactions();
            if (backStack.Count == 0) return false;
            var t = backStack[backStack.Count - 1];
            backStack.RemoveAt(backStack.Count - 1);
            Run(t, true);
            NotifyBackStack();
            return true;
        }

        public bool PopBackStackImmediate(string name, int flags)
        {
            ExecutePendingTransactions();
            int index = name == null ? backStack.Count - 1 : backStack.FindLastIndex(t => t.Name == name);
            if (index < 0) return false;
            if ((flags & PopBackStackInclusive) == 0) index++;
            if (index >= backStack.Count) return false;
            while (backStack.Count > index) { var t = backStack[backStack.Count - 1]; backStack.RemoveAt(backStack.Count - 1); Run(t, true); }
            NotifyBackStack();
            return true;
        }

        public partial interface IBackStackEntry : IJavaObject { string Name { get; } int Id { get; } }
    }

    // Stand-in only: one step of a FragmentTransaction.
    internal enum OpKind { Add, Replace, Remove, Hide, Show }
    internal sealed class FragmentOp<TFragment> { public OpKind Kind; public TFragment Fragment; public int ContainerId; public string Tag; }
}
