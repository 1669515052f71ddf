// Stand-in for Android.Support.V7.Widget.RecyclerView: when the host lays the screen out, the adapter creates
// and binds a view holder per item (all items, no recycling) and the item views become the children.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V7.Widget
{
    public partial class RecyclerView : ViewGroup
    {
        Adapter adapter;
        LayoutManager layoutManager;
        internal bool dirty;
        readonly List<ViewHolder> holders = new List<ViewHolder>();
        const int MaxItems = 500;

        public RecyclerView(Context context) : base(context) { }
        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RecyclerView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected RecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public void SetAdapter(Adapter value)
        {
            adapter?.attached.Remove(this);
            adapter = value;
            if (value != null) { value.attached.Add(this); value.OnAttachedToRecyclerView(this); }
            dirty = true;
        }
        public Adapter GetAdapter() => adapter;
        public void SwapAdapter(Adapter value, bool removeAndRecycleExistingViews) => SetAdapter(value);
        public void SetLayoutManager(LayoutManager layout) { layoutManager = layout; dirty = true; }   // a new layout manager lays the items out again
        public LayoutManager GetLayoutManager() => layoutManager;
        public bool HasFixedSize { get; set; }
        public void SetHasFixedSize(bool hasFixedSize) => HasFixedSize = hasFixedSize;
        public bool NestedScrollingEnabled { get; set; } = true;
        public void SetItemAnimator(ItemAnimator animator) { }
        readonly List<ItemDecoration> decorations = new List<ItemDecoration>();
        public void AddItemDecoration(ItemDecoration decor) => decorations.Add(decor);
        public void RemoveItemDecoration(ItemDecoration decor) => decorations.Remove(decor);
        public int ItemDecorationCount => decorations.Count;
        public ItemDecoration GetItemDecorationAt(int index) => decorations[index];
        public void AddOnScrollListener(OnScrollListener listener) { }
        public void ClearOnScrollListeners() { }
        public void ScrollToPosition(int position) { }
        public void SmoothScrollToPosition(int position) { }
        public ViewHolder FindViewHolderForAdapterPosition(int position) => position >= 0 && position < holders.Count ? holders[position] : null;
        public int GetChildAdapterPosition(View child) => holders.FindIndex(h => h.ItemView == child);

        void Moved(int from, int to)
        {
            if (dirty || from < 0 || to < 0 || from >= holders.Count || to >= holders.Count) { dirty = true; return; }
            var holder = holders[from];
            holders.RemoveAt(from);
            holders.Insert(to, holder);
            for (int i = 0; i < holders.Count; i++) holders[i].position = i;
            RemoveView(holder.ItemView);
            AddView(holder.ItemView, to);
        }

        public override void HostLayout()
        {
            if (dirty && adapter != null)
            {
                dirty = false;
                foreach (var h in holders) adapter.OnViewRecycled(h);
                holders.Clear();
                RemoveAllViews();
                int count = Math.Min(adapter.ItemCount, MaxItems);
                for (int i = 0; i < count; i++)
                {
                    int type = adapter.GetItemViewType(i);
                    var holder = adapter.OnCreateViewHolder(this, type);
                    holder.ItemViewType = type;
                    holder.position = i;
                    holder.ItemId = adapter.GetItemId(i);
                    adapter.OnBindViewHolder(holder, i);
                    holders.Add(holder);
                    if (holder.ItemView.Parent is ViewGroup p) p.RemoveView(holder.ItemView);
                    AddView(holder.ItemView);
                }
            }
            base.HostLayout();
        }

        public abstract partial class Adapter : Java.Lang.Object
        {
            internal readonly List<RecyclerView> attached = new List<RecyclerView>();
            protected Adapter() { }
            protected Adapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            public abstract int ItemCount { get; }
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public virtual void OnBindViewHolder(ViewHolder holder, int position, IList<Java.Lang.Object> payloads) => OnBindViewHolder(holder, position);
            public virtual int GetItemViewType(int position) => 0;
            public virtual long GetItemId(int position) => -1;
            public bool HasStableIds { get; set; }
            public virtual void OnViewRecycled(Java.Lang.Object holder) { }
            public virtual void OnAttachedToRecyclerView(RecyclerView recyclerView) { }

            void Changed() { foreach (var r in attached) r.dirty = true; }
            public void NotifyDataSetChanged() => Changed();
            public void NotifyItemChanged(int position) => Changed();
            public void NotifyItemChanged(int position, Java.Lang.Object payload) => Changed();
            public void NotifyItemInserted(int position) => Changed();
            public void NotifyItemRemoved(int position) => Changed();
            // a moved item keeps its view holder (no new binding), which takes its new adapter position at once
            public void NotifyItemMoved(int fromPosition, int toPosition) { foreach (var r in attached) r.Moved(fromPosition, toPosition); }
            public void NotifyItemRangeChanged(int positionStart, int itemCount) => Changed();
            public void NotifyItemRangeInserted(int positionStart, int itemCount) => Changed();
            public void NotifyItemRangeRemoved(int positionStart, int itemCount) => Changed();
        }

        public abstract partial class ViewHolder : Java.Lang.Object
        {
            internal int position = -1;
            protected ViewHolder(View itemView) { ItemView = itemView ?? throw new ArgumentException("itemView may not be null"); }
            protected ViewHolder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            public View ItemView { get; }
            public int AdapterPosition => position;
            public int LayoutPosition => position;
            public int Position => position;
            public int ItemViewType { get; internal set; }
            public long ItemId { get; internal set; }
            public bool IsRecyclable { get; private set; } = true;
            public void SetIsRecyclable(bool recyclable) => IsRecyclable = recyclable;
        }

        public abstract partial class LayoutManager : Java.Lang.Object
        {
            protected LayoutManager() { }
            protected LayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        }

        public abstract partial class ItemDecoration : Java.Lang.Object
        {
            protected ItemDecoration() { }
            protected ItemDecoration(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        }

        public abstract partial class ItemAnimator : Java.Lang.Object
        {
            protected ItemAnimator() { }
            protected ItemAnimator(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        }

        public abstract partial class OnScrollListener : Java.Lang.Object
        {
            protected OnScrollListener() { }
            protected OnScrollListener(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy) { }
            public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState) { }
        }
    }

    public partial class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;
        public LinearLayoutManager(Context context) { Orientation = Vertical; }
        public LinearLayoutManager(Context context, int orientation, bool reverseLayout) { Orientation = orientation; ReverseLayout = reverseLayout; }
        protected LinearLayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public int Orientation { get; set; }
        public bool ReverseLayout { get; set; }
        public bool StackFromEnd { get; set; }
        public int FindFirstVisibleItemPosition() => 0;
        public int FindLastVisibleItemPosition() => -1;
    }

    public partial class GridLayoutManager : LinearLayoutManager
    {
        public GridLayoutManager(Context context, int spanCount) : base(context) { SpanCount = spanCount; }
        public GridLayoutManager(Context context, int spanCount, int orientation, bool reverseLayout) : base(context, orientation, reverseLayout) { SpanCount = spanCount; }
        protected GridLayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public int SpanCount { get; set; }
    }
}
