// Stand-in for Android.Widget.AutoCompleteTextView: typing runs the adapter's filter (when EnoughToFilter); the host
// picks a suggestion (HostPickItem), which sets the text and fires ItemClick.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class AutoCompleteTextView : EditText
    {
        IListAdapter adapter;
        bool picking;

        public AutoCompleteTextView(Context context) : this(context, null) { }
        public AutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs) { TextChanged += (s, e) => { if (!picking) Refilter(); }; }
        public AutoCompleteTextView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        protected AutoCompleteTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;

        public IListAdapter Adapter { get => adapter; set => adapter = value; }
        public int Threshold { get; set; } = 2;
        public virtual bool EnoughToFilter() => (Text ?? "").Length >= Threshold;
        public bool IsPopupShowing { get; private set; }
        public void ShowDropDown() => IsPopupShowing = true;
        public void DismissDropDown() => IsPopupShowing = false;

        void Refilter()
        {
            if (EnoughToFilter()) PerformFiltering(new Java.Lang.String(Text), 0);
            else IsPopupShowing = false;
        }

        protected virtual void PerformFiltering(Java.Lang.ICharSequence text, int keyCode)
        {
            if (adapter is IFilterable f) { f.Filter?.InvokeFilter(text); IsPopupShowing = adapter.Count > 0; }
        }
        protected void PerformFiltering(string text, int keyCode) => PerformFiltering(new Java.Lang.String(text ?? ""), keyCode);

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
