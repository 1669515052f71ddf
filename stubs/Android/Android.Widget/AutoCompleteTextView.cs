// Stand-in for Android.Widget.AutoCompleteTextView: typing runs the adapter's filter (when EnoughToFilter); when it
// completes, the drop-down shows the adapter's views (HostDropDown) while the field has focus, until dismissed or the
// field loses focus. A tap on a suggestion's row that has no click of its own picks it (sets the text, fires ItemClick).
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class AutoCompleteTextView : EditText, Filter.IFilterListener
    {
        IListAdapter adapter;
        bool picking, canShow;

        public AutoCompleteTextView(Context context) : this(context, null) { }
        public AutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            TextChanged += (s, e) => { if (!picking) Refilter(); };
            FocusChange += (s, e) => { if (!e.HasFocus) DismissDropDown(); };
            HostDropDown = new ListView(context);
            HostDropDown.ItemClick += (s, e) => HostPickItem(e.Position);
        }
        public AutoCompleteTextView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        protected AutoCompleteTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;

        public IListAdapter Adapter { get => adapter; set { adapter = value; HostDropDown.Adapter = value; } }
        public int Threshold { get; set; } = 2;
        public virtual bool EnoughToFilter() => (Text ?? "").Length >= Threshold;
        public bool IsPopupShowing { get; private set; }
        public void ShowDropDown() => IsPopupShowing = true;
        public void DismissDropDown() { IsPopupShowing = false; canShow = false; }

        // Stand-in only: the drop-down's list of suggestions (the adapter's views).
        public ListView HostDropDown { get; }

        void Refilter()
        {
            if (EnoughToFilter()) { canShow = true; PerformFiltering(new Java.Lang.String(Text), 0); }
            else { DismissDropDown(); (adapter as IFilterable)?.Filter?.InvokeFilter((Java.Lang.ICharSequence)null); }
        }

        protected virtual void PerformFiltering(Java.Lang.ICharSequence text, int keyCode) => (adapter as IFilterable)?.Filter?.InvokeFilter(text, this);
        protected void PerformFiltering(string text, int keyCode) => PerformFiltering(new Java.Lang.String(text ?? ""), keyCode);

        // as Android's: shown for results while the field has focus, unless dismissed since the text changed
        public void OnFilterComplete(int count)
        {
            if (count > 0 && EnoughToFilter()) { if (HasFocus && canShow) ShowDropDown(); }
            else if (IsPopupShowing) { DismissDropDown(); canShow = true; }
        }

        public override void HostLayout()
        {
            base.HostLayout();
            if (IsPopupShowing) HostDropDown.HostLayout();
        }

        // Stand-in only: the host picks the suggestion at a position.
        public bool HostPickItem(int position)
        {
            if (adapter == null || position < 0 || position >= adapter.Count) return false;
            picking = true;
            try { Text = adapter.GetItem(position)?.ToString() ?? ""; } finally { picking = false; }
            DismissDropDown();
            ItemClick?.Invoke(this, new AdapterView.ItemClickEventArgs(null, this, position, adapter.GetItemId(position)));
            return true;
        }
    }
}
