// Stand-in for Android.Support.V4.App.DialogFragment: a fragment whose view is shown in its Dialog (the host's dialog list).
// The logic is Android.App.DialogFragmentCore's, shared with Android.App.DialogFragment.
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.Support.V4.App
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
}
