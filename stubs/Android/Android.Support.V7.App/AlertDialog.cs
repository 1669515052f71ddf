// Stand-in for Android.Support.V7.App.AlertDialog (same as Android.App.AlertDialog) and its Builder: title, message, buttons, items, custom view.
// The Builder's logic is Android.App.AlertDialogBuilder's, shared with Android.App.AlertDialog.Builder.
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.Support.V7.App
{
    public partial class AlertDialog : AppCompatDialog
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
}

namespace Android.Support.V7.App
{
    public partial class AppCompatDialog : Android.App.Dialog
    {
        public AppCompatDialog(Android.Content.Context context) : base(context) { }
        protected AppCompatDialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
