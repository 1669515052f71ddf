// Stand-in for Android.Widget.AdapterView: a view whose children come from an adapter (made and bound when
// the host lays the screen out); a tap on an item view fires ItemClick (not a Spinner's), a selection fires ItemSelected.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public abstract partial class AdapterView : ViewGroup
    {
        internal bool dirty;
        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public const int InvalidPosition = -1;

        public partial class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public partial class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public partial class NothingSelectedEventArgs : EventArgs
        {
            public NothingSelectedEventArgs(AdapterView parent) { Parent = parent; }
            public AdapterView Parent { get; }
        }

        public partial interface IOnItemClickListener : IJavaObject { void OnItemClick(AdapterView parent, View view, int position, long id); }
        public partial interface IOnItemSelectedListener : IJavaObject
        {
            void OnItemSelected(AdapterView parent, View view, int position, long id);
            void OnNothingSelected(AdapterView parent);
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        public event EventHandler<NothingSelectedEventArgs> NothingSelected;
        public IOnItemClickListener OnItemClickListener { get; set; }
        IOnItemSelectedListener selectedListener;
        // as Xamarin's: with ItemSelected handlers, the listener is the one that fires them
        public IOnItemSelectedListener OnItemSelectedListener { get => selectedListener ?? (ItemSelected != null ? new SelectedEvents(this) : null); set => selectedListener = value; }
        internal int notified = InvalidPosition;

        sealed class SelectedEvents : Java.Lang.Object, IOnItemSelectedListener
        {
            readonly AdapterView view;
            public SelectedEvents(AdapterView view) { this.view = view; }
            public void OnItemSelected(AdapterView parent, View v, int position, long id) => view.ItemSelected?.Invoke(parent, new ItemSelectedEventArgs(parent, v, position, id));
            public void OnNothingSelected(AdapterView parent) => view.NothingSelected?.Invoke(parent, new NothingSelectedEventArgs(parent));
        }

        internal abstract IAdapter RawAdapter { get; }
        public int Count => RawAdapter?.Count ?? 0;
        public Java.Lang.Object GetItemAtPosition(int position) => RawAdapter?.GetItem(position);
        public long GetItemIdAtPosition(int position) => RawAdapter?.GetItemId(position) ?? -1;
        public int SelectedItemPosition { get; internal set; } = InvalidPosition;
        public Java.Lang.Object SelectedItem => SelectedItemPosition < 0 ? null : GetItemAtPosition(SelectedItemPosition);
        public long SelectedItemId => SelectedItemPosition < 0 ? long.MinValue : GetItemIdAtPosition(SelectedItemPosition);

        public virtual void SetSelection(int position) => Select(position);

        // Android selects internally (not through the overridable setSelection) when a spinner is first laid out;
        // the listeners hear of a selection that changed
        internal void Select(int position)
        {
            if (position < 0 || position >= Count) return;
            SelectedItemPosition = position;
            if (position == notified) return;
            notified = position;
            var view = ChildCount > 0 ? GetChildAt(0) : null;
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, view, position, GetItemIdAtPosition(position)));
            selectedListener?.OnItemSelected(this, view, position, GetItemIdAtPosition(position));
        }

        public bool PerformItemClick(View view, int position, long id)
        {
            if (ItemClick == null && OnItemClickListener == null) return false;
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, view, position, id));
            OnItemClickListener?.OnItemClick(this, view, position, id);
            return true;
        }

        // Stand-in only: the item views, made by the adapter when the host lays the screen out.
        internal void MakeItemViews(int from, int count)
        {
            RemoveAllViews();
            var adapter = RawAdapter;
            for (int i = from; i < from + count; i++)
            {
                var item = adapter.GetView(i, null, this);
                if (item == null) continue;
                int position = i;
                // a spinner's item takes no tap of its own: the spinner opens its list
                if (!item.HasClickHandler && !(this is Spinner)) item.Click += (s, e) => PerformItemClick(item, position, adapter.GetItemId(position));
                if (item.Parent is ViewGroup p) p.RemoveView(item);
                AddView(item);
            }
        }
    }
}
