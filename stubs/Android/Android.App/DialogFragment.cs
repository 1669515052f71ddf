// Stand-in for Android.App.DialogFragment: a fragment whose view is shown in its Dialog (the host's dialog list).
// DialogFragmentCore holds the logic, shared with Android.Support.V4.App.DialogFragment (an unrelated type in Xamarin).
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    public partial class DialogFragment : Fragment, IDialogFragment
    {
        DialogFragmentCore core;
        DialogFragmentCore Core => core ?? (core = new DialogFragmentCore(this));

        public DialogFragment() { }
        protected DialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public const int StyleNormal = 0;
        public const int StyleNoTitle = 1;
        public const int StyleNoFrame = 2;
        public const int StyleNoInput = 3;

        public bool Cancelable { get; set; } = true;
        public bool ShowsDialog { get; set; } = true;
        public int Theme { get; private set; }
        public void SetStyle(int style, int theme) => Theme = theme;
        public Dialog Dialog => Core.Dialog;

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity, Theme);
        public virtual void OnCancel(IDialogInterface dialog) { }
        public virtual void OnDismiss(IDialogInterface dialog) => Core.OnDismiss();
        public virtual void Show(FragmentManager manager, string tag) { Core.Showing(); manager.BeginTransaction().Add(this, tag).Commit(); }
        public virtual int Show(FragmentTransaction transaction, string tag) { Core.Showing(); return transaction.Add(this, tag).Commit(); }
        public void ShowNow(FragmentManager manager, string tag) { Core.Showing(); manager.BeginTransaction().Add(this, tag).CommitNow(); }
        public virtual void Dismiss() => Core.Dismiss();
        public virtual void DismissAllowingStateLoss() => Core.Dismiss();
        void IDialogFragment.Remove() { if (FragmentManager != null && IsAdded) FragmentManager.BeginTransaction().Remove(this).CommitAllowingStateLoss(); }

        public override void OnActivityCreated(Bundle savedInstanceState) { base.OnActivityCreated(savedInstanceState); Core.OnActivityCreated(); }
        public override void OnStart() { base.OnStart(); Core.OnStart(); }
        public override void OnStop() { base.OnStop(); Core.OnStop(); }
        public override void OnDestroyView() { base.OnDestroyView(); Core.OnDestroyView(); }
    }

    // Stand-in only: what a DialogFragment of Android.App or of Android.Support.V4.App gives DialogFragmentCore.
    internal interface IDialogFragment
    {
        Context Context { get; }
        Android.Views.View View { get; }
        bool Cancelable { get; }
        bool ShowsDialog { get; }
        Dialog OnCreateDialog(Bundle savedInstanceState);
        void OnCancel(IDialogInterface dialog);
        void OnDismiss(IDialogInterface dialog);
        void Remove(); // from its FragmentManager, if added
    }

    // Stand-in only: the dialog of a DialogFragment (Android.App or Android.Support.V4.App), shown while the fragment is started.
    internal sealed class DialogFragmentCore
    {
        readonly IDialogFragment owner;
        Dialog dialog;
        bool dismissed;

        internal DialogFragmentCore(IDialogFragment owner) { this.owner = owner; }

        // made when first asked for (the app reads it in OnCreateView, before Android would have shown it)
        internal Dialog Dialog
        {
            get
            {
                if (dialog == null && owner.ShowsDialog && owner.Context != null)
                {
                    dialog = owner.OnCreateDialog(null);
                    dialog.SetCancelable(owner.Cancelable);
                    dialog.DismissEvent += (s, e) => owner.OnDismiss(dialog);
                    dialog.CancelEvent += (s, e) => owner.OnCancel(dialog);
                }
                return dialog;
            }
        }

        internal void OnDismiss() { if (!dismissed) Dismiss(); }

        internal void Showing() => dismissed = false;

        internal void Dismiss()
        {
            if (dismissed) return;
            dismissed = true;
            dialog?.Dismiss();
            owner.Remove();
        }

        internal void OnActivityCreated()
        {
            var d = Dialog;
            var view = owner.View;
            if (d != null && view != null && d.ContentView != view)
            {
                if (view.Parent is Android.Views.ViewGroup p) p.RemoveView(view);
                d.SetContentView(view);
            }
        }

        internal void OnStart()
        {
            if (Dialog != null && !dismissed) { if (owner.View != null && dialog.ContentView == null) dialog.SetContentView(owner.View); dialog.Show(); }
        }

        internal void OnStop()
        {
            if (dialog != null && dialog.IsShowing) { dismissed = true; dialog.Dismiss(); dismissed = false; }
        }

        internal void OnDestroyView()
        {
            if (dialog != null) { dismissed = true; dialog.Dismiss(); dialog = null; }
        }
    }
}
