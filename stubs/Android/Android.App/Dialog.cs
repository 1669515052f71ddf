// Stand-in for Android.App.Dialog: a shown dialog is on the host's list (Dialog.Showing), which prints its
// title, message, content and buttons and can press a button.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public partial class Dialog : Java.Lang.Object, IDialogInterface
    {
        // Stand-in only: the dialogs showing, oldest first.
        public static readonly List<Dialog> Showing = new List<Dialog>();

        // Stand-in only: a dialog button: its text, Android's "which" value and what pressing it does.
        public sealed class HostButton
        {
            public string Text; public int Which; public Action<Dialog, int> OnPress; public Button View;
        }

        public Dialog(Context context) { Context = context; }
        public Dialog(Context context, int themeResId) : this(context) { }
        protected Dialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Context Context { get; }
        public string HostTitle { get; protected set; }
        public string HostMessage { get; protected set; }
        public readonly List<HostButton> HostButtons = new List<HostButton>();
        public View ContentView { get; private set; }
        public bool IsShowing { get; private set; }
        public bool Cancelable { get; private set; } = true;
        public Window Window { get; } = new Window();
        public event EventHandler DismissEvent;
        public event EventHandler CancelEvent;
        public event EventHandler ShowEvent;

        public void SetTitle(string title) => HostTitle = title;
        public void SetTitle(int titleId) => HostTitle = Context.GetString(titleId);
        public void SetCancelable(bool flag) => Cancelable = flag;
        public void SetCanceledOnTouchOutside(bool cancel) { }
        public void SetContentView(View view) => ContentView = view;
        public void SetContentView(int layoutResID) => ContentView = LayoutInflater.From(Context).Inflate(layoutResID, null);
        public View FindViewById(int id) => ContentView?.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)ContentView?.FindViewById(id);

        protected virtual void OnCreate(Android.OS.Bundle savedInstanceState) { }
        bool created;

        public virtual void Show()
        {
            if (!created) { created = true; OnCreate(null); }
            if (IsShowing) return;
            IsShowing = true;
            lock (Showing) Showing.Add(this);
            ShowEvent?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false;
            lock (Showing) Showing.Remove(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        // Stand-in only: the window goes with its destroyed activity, without the dialog's dismiss (Android logs a leaked window).
        internal static void RemoveWindowsOf(Activity activity)
        {
            lock (Showing)
                foreach (var d in Showing.Where(d => Owner(d.Context) == activity).ToList()) { d.IsShowing = false; Showing.Remove(d); }
        }

        static Activity Owner(Context c)
        {
            while (!(c is Activity) && c is ContextWrapper w && w.BaseContext != c) c = w.BaseContext;
            return c as Activity;
        }

        public virtual void Cancel() { if (IsShowing) CancelEvent?.Invoke(this, EventArgs.Empty); Dismiss(); }
        public void Hide() => Dismiss();
        public void Create() { if (!created) { created = true; OnCreate(null); } }

        // Stand-in only: the host presses a button by its text.
        public bool Press(string text)
        {
            var b = HostButtons.FirstOrDefault(x => string.Equals(x.Text, text, StringComparison.OrdinalIgnoreCase));
            if (b == null) return false;
            // as Android's AlertController: the button's listener hears the click while the dialog shows, then it is dismissed
            b.OnPress?.Invoke(this, b.Which);
            Dismiss();
            return true;
        }

        internal void AddButton(string text, int which, EventHandler<DialogClickEventArgs> handler, IDialogInterfaceOnClickListener listener)
        {
            HostButtons.RemoveAll(x => x.Which == which && which < 0);
            HostButtons.Add(new HostButton
            {
                Text = text, Which = which, View = new Button(Context) { Text = text ?? "" },
                OnPress = (d, w) => { handler?.Invoke(d, new DialogClickEventArgs(w)); listener?.OnClick(d, w); },
            });
        }

        internal void SetMessageText(string message) => HostMessage = message;
    }
}
