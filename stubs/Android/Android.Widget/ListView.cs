// Stand-in for Android.Widget.ListView and Spinner: AdapterViews over an IListAdapter / ISpinnerAdapter.
// A ListView shows every item; a Spinner shows its selected item and selects the first one when first laid out;
// a tap opens its drop-down (a dialog of the adapter's drop-down views, modal as Android's), where a tap selects one.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class ListView : AbsListView
    {
        IListAdapter adapter;
        const int MaxItems = 500;

        public ListView(Context context) : base(context) { }
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected ListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public IListAdapter Adapter
        {
            get => adapter;
            set { (adapter as BaseAdapter)?.attached.Remove(this); adapter = value; (value as BaseAdapter)?.attached.Add(this); dirty = true; }
        }
        internal override IAdapter RawAdapter => adapter;
        public ChoiceMode ChoiceMode { get; set; }
        public int DividerHeight { get; set; }
        public void SetItemChecked(int position, bool value) { }
        public void SmoothScrollToPosition(int position) { }
        public void AddHeaderView(View v) { }
        public void AddFooterView(View v) { }

        public override void HostLayout()
        {
            if (dirty && adapter != null) { dirty = false; MakeItemViews(0, Math.Min(adapter.Count, MaxItems)); }
            base.HostLayout();
        }
    }

    public enum ChoiceMode { None = 0, Single = 1, Multiple = 2 }

    public partial class Spinner : AdapterView, Android.Content.IDialogInterfaceOnClickListener
    {
        ISpinnerAdapter adapter;
        bool laidOut;

        // clickable, as its style makes it
        public Spinner(Context context) : base(context) { Clickable = true; }
        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
        public Spinner(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Clickable = true; }
        protected Spinner(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public ISpinnerAdapter Adapter
        {
            get => adapter;
            set
            {
                (adapter as BaseAdapter)?.attached.Remove(this); adapter = value; (value as BaseAdapter)?.attached.Add(this); dirty = true; laidOut = false; notified = InvalidPosition;
                // Android's AbsSpinner selects the first item at once; the listener hears of it at the next layout
                SelectedItemPosition = value != null && value.Count > 0 ? 0 : InvalidPosition;
            }
        }
        internal override IAdapter RawAdapter => adapter;
        public string Prompt { get; set; }
        public virtual void SetSelection(int position, bool animate) => SetSelection(position);
        // Android's Spinner picks the item the user chose in its dialog.
        public virtual void OnClick(Android.Content.IDialogInterface dialog, int which) { SetSelection(which); dialog?.Dismiss(); }

        // the selected item's view is made (Android's layout) before the listeners hear of it
        public override void SetSelection(int position)
        {
            if (adapter != null && position >= 0 && position < adapter.Count) MakeItemViews(position, 1);
            base.SetSelection(position);
        }

        public override bool HasClickHandler => true;
        public override bool PerformClick()
        {
            if (!Enabled) return false;
            if (base.HasClickHandler || adapter == null) return base.PerformClick();
            var list = new LinearLayout(Context) { Orientation = Orientation.Vertical };
            var popup = new Android.App.Dialog(Context);
            for (int i = 0; i < adapter.Count; i++)
            {
                var row = adapter.GetDropDownView(i, null, list);
                if (row == null) continue;
                int position = i;
                row.Click += (s, e) => OnClick(popup, position);
                list.AddView(row);
            }
            popup.SetContentView(list);
            popup.Show();
            return true;
        }

        // Stand-in only: the host selects the item whose text is given (the item's, else that of the view the adapter makes for it).
        public bool SelectText(string text)
        {
            for (int i = 0; i < Count; i++)
                if (string.Equals(GetItemAtPosition(i)?.ToString() ?? ViewText(adapter.GetDropDownView(i, null, this)), text, StringComparison.OrdinalIgnoreCase)) { SetSelection(i); return true; }
            return false;
        }

        static string ViewText(View v)
        {
            if (v is TextView t) return t.Text;
            if (v is ViewGroup g) foreach (var c in g.Children) { var s = ViewText(c); if (!string.IsNullOrEmpty(s)) return s; }
            return null;
        }

        public override void HostLayout()
        {
            if (dirty && adapter != null)
            {
                dirty = false;
                int pos = SelectedItemPosition >= 0 && SelectedItemPosition < adapter.Count ? SelectedItemPosition : 0;
                if (adapter.Count > 0) MakeItemViews(pos, 1); else RemoveAllViews();
                if (!laidOut && adapter.Count > 0) { laidOut = true; Select(pos); }
            }
            base.HostLayout();
        }
    }
}
