// Stand-in for Android.App.AlertDialog and its Builder: title, message, buttons, items, custom view.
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

        public partial class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog;
            public Builder(Context context) { dialog = new AlertDialog(context); }
            public Builder(Context context, int themeResId) : this(context) { }
            protected Builder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            public Context Context => dialog.Context;
            public Builder SetTitle(string title) { dialog.SetTitle(title); return this; }
            public Builder SetTitle(int titleId) { dialog.SetTitle(titleId); return this; }
            public Builder SetMessage(string message) { dialog.SetMessage(message); return this; }
            public Builder SetMessage(Java.Lang.ICharSequence message) { dialog.SetMessage(message); return this; }
            public Builder SetTitle(Java.Lang.ICharSequence title) { dialog.SetTitle(title?.ToString()); return this; }
            public Builder SetMessage(int messageId) { dialog.SetMessage(dialog.Context.GetString(messageId)); return this; }
            public Builder SetIcon(int iconId) => this;
            public Builder SetCancelable(bool cancelable) { dialog.SetCancelable(cancelable); return this; }
            public Builder SetView(View view) { dialog.SetView(view); return this; }
            public Builder SetView(int layoutResId) { dialog.SetContentView(layoutResId); return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.AddButton(text, -1, handler, null); return this; }
            public Builder SetPositiveButton(string text, IDialogInterfaceOnClickListener listener) { dialog.AddButton(text, -1, null, listener); return this; }
            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton(dialog.Context.GetString(textId), handler);
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.AddButton(text, -2, handler, null); return this; }
            public Builder SetNegativeButton(string text, IDialogInterfaceOnClickListener listener) { dialog.AddButton(text, -2, null, listener); return this; }
            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton(dialog.Context.GetString(textId), handler);
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.AddButton(text, -3, handler, null); return this; }
            public Builder SetNeutralButton(string text, IDialogInterfaceOnClickListener listener) { dialog.AddButton(text, -3, null, listener); return this; }
            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler)
            {
                for (int i = 0; i < items.Length; i++) dialog.AddButton(items[i], i, handler, null);
                return this;
            }
            public AlertDialog Create() => dialog;
            public AlertDialog Show() { dialog.Show(); return dialog; }
        }
    }
}
