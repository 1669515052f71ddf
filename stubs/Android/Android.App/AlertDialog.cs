// Stand-in for Android.App.AlertDialog and its Builder: title, message, buttons, items, custom view.
// AlertDialogBuilder holds the Builder's logic, shared with Android.Support.V7.App.AlertDialog.Builder (an unrelated type in Xamarin).
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public partial class AlertDialog : Dialog
    {
        protected internal AlertDialog(Context context) : base(context) { }
        protected AlertDialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public void SetMessage(string message) => SetMessageText(message);
        public void SetMessage(Java.Lang.ICharSequence message) => SetMessageText(message?.ToString());
        public void SetView(View view) => SetContentView(view);
        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler) => AddButton(text, whichButton, handler, null);
        public void SetButton(string text, EventHandler<DialogClickEventArgs> handler) => AddButton(text, (int)DialogButtonType.Positive, handler, null);
        public void SetButton2(string text, EventHandler<DialogClickEventArgs> handler) => AddButton(text, (int)DialogButtonType.Negative, handler, null);
        public void SetButton3(string text, EventHandler<DialogClickEventArgs> handler) => AddButton(text, (int)DialogButtonType.Neutral, handler, null);
        public Button GetButton(int whichButton) => HostButtons.Find(b => b.Which == whichButton)?.View;

        public partial class Builder : AlertDialogBuilder<AlertDialog, Builder>
        {
            public Builder(Context context) : base(new AlertDialog(context)) { }
            public Builder(Context context, int themeResId) : this(context) { }
            protected Builder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        }
    }

    // Stand-in only: the Builder of Android.App.AlertDialog and of Android.Support.V7.App.AlertDialog, typed by each one's own classes.
    public abstract class AlertDialogBuilder<TDialog, TBuilder> : Java.Lang.Object where TDialog : Dialog where TBuilder : AlertDialogBuilder<TDialog, TBuilder>
    {
        readonly TDialog dialog;
        private protected AlertDialogBuilder(TDialog dialog) { this.dialog = dialog; }
        private protected AlertDialogBuilder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        TBuilder Self => (TBuilder)this;

        public Context Context => dialog.Context;
        public TBuilder SetTitle(string title) { dialog.SetTitle(title); return Self; }
        public TBuilder SetTitle(int titleId) { dialog.SetTitle(titleId); return Self; }
        public TBuilder SetMessage(string message) { dialog.SetMessageText(message); return Self; }
        public TBuilder SetMessage(Java.Lang.ICharSequence message) { dialog.SetMessageText(message?.ToString()); return Self; }
        public TBuilder SetTitle(Java.Lang.ICharSequence title) { dialog.SetTitle(title?.ToString()); return Self; }
        public TBuilder SetMessage(int messageId) { dialog.SetMessageText(dialog.Context.GetString(messageId)); return Self; }
        public TBuilder SetIcon(int iconId) => Self;
        public TBuilder SetCancelable(bool cancelable) { dialog.SetCancelable(cancelable); return Self; }
        public TBuilder SetView(View view) { dialog.SetContentView(view); return Self; }
        public TBuilder SetView(int layoutResId) { dialog.SetContentView(layoutResId); return Self; }
        public TBuilder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.AddButton(text, -1, handler, null); return Self; }
        public TBuilder SetPositiveButton(string text, IDialogInterfaceOnClickListener listener) { dialog.AddButton(text, -1, null, listener); return Self; }
        public TBuilder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton(dialog.Context.GetString(textId), handler);
        public TBuilder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.AddButton(text, -2, handler, null); return Self; }
        public TBuilder SetNegativeButton(string text, IDialogInterfaceOnClickListener listener) { dialog.AddButton(text, -2, null, listener); return Self; }
        public TBuilder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton(dialog.Context.GetString(textId), handler);
        public TBuilder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.AddButton(text, -3, handler, null); return Self; }
        public TBuilder SetNeutralButton(string text, IDialogInterfaceOnClickListener listener) { dialog.AddButton(text, -3, null, listener); return Self; }
        public TBuilder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler)
        {
            for (int i = 0; i < items.Length; i++) dialog.AddButton(items[i], i, handler, null);
            return Self;
        }
        public TDialog Create() => dialog;
        public TDialog Show() { dialog.Show(); return dialog; }
    }
}
