// Stand-in for Android.App.DialogFragment: a fragment whose view is shown in its Dialog (the host's dialog list).
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    public partial class DialogFragment : Fragment
    {
        Dialog dialog;
        bool dismissed;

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

        // made when first asked for (the app reads it in OnCreateView, before Android would have shown it)
        public Dialog Dialog
        {
            get
            {
                if (dialog == null && ShowsDialog && Activity != null)
                {
                    dialog = OnCreateDialog(null);
                    dialog.SetCancelable(Cancelable);
                    dialog.DismissEvent += (s, e) => OnDismiss(dialog);
                    dialog.CancelEvent += (s, e) => OnCancel(dialog);
                }
                return dialog;
            }
        }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity, Theme);
        public virtual void OnCancel(IDialogInterface dialog) { }
        public virtual void OnDismiss(IDialogInterface dialog) { if (!dismissed) DismissInternal(); }

        public virtual void Show(FragmentManager manager, string tag)
        {
            dismissed = false;
            manager.BeginTransaction().Add(this, tag).Commit();
        }

        public virtual int Show(FragmentTransaction transaction, string tag)
        {
            dismissed = false;
            return transaction.Add(this, tag).Commit();
        }

        public void ShowNow(FragmentManager manager, string tag)
        {
            dismissed = false;
            manager.BeginTransaction().Add(this, tag).CommitNow();
        }

        public virtual void Dismiss() => DismissInternal();
        public virtual void DismissAllowingStateLoss() => DismissInternal();

        void DismissInternal()
        {
            if (dismissed) return;
            dismissed = true;
            dialog?.Dismiss();
            if (FragmentManager != null && IsAdded) FragmentManager.BeginTransaction().Remove(this).CommitAllowingStateLoss();
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            var d = Dialog;
            if (d != null && View != null && d.ContentView != View)
            {
                if (View.Parent is Android.Views.ViewGroup p) p.RemoveView(View);
                d.SetContentView(View);
            }
        }

        public override void OnStart()
        {
            base.OnStart();
            if (Dialog != null && !dismissed) { if (View != null && dialog.ContentView == null) dialog.SetContentView(View); dialog.Show(); }
        }

        public override void OnStop()
        {
            base.OnStop();
            if (dialog != null && dialog.IsShowing) { dismissed = true; dialog.Dismiss(); dismissed = false; }
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            if (dialog != null) { dismissed = true; dialog.Dismiss(); dialog = null; }
        }
    }
}
