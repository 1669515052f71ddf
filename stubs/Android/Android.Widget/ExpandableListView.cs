// Stand-in for Android.Widget.ExpandableListView, IExpandableListAdapter and BaseExpandableListAdapter: when the host
// lays the screen out the adapter makes a view per group and, for expanded groups, per child; a tap on a group
// fires GroupClick (or expands/collapses it), a tap on a child fires ChildClick.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial interface IExpandableListAdapter : IJavaObject
    {
        int GroupCount { get; }
        int GetChildrenCount(int groupPosition);
        Java.Lang.Object GetGroup(int groupPosition);
        Java.Lang.Object GetChild(int groupPosition, int childPosition);
        long GetGroupId(int groupPosition);
        long GetChildId(int groupPosition, int childPosition);
        bool HasStableIds { get; }
        View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
        View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
        bool IsChildSelectable(int groupPosition, int childPosition);
    }

    public abstract partial class BaseExpandableListAdapter : Java.Lang.Object, IExpandableListAdapter
    {
        internal readonly List<ExpandableListView> attached = new List<ExpandableListView>();
        protected BaseExpandableListAdapter() { }
        protected BaseExpandableListAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract int GroupCount { get; }
        public abstract int GetChildrenCount(int groupPosition);
        public abstract Java.Lang.Object GetGroup(int groupPosition);
        public abstract Java.Lang.Object GetChild(int groupPosition, int childPosition);
        public abstract long GetGroupId(int groupPosition);
        public abstract long GetChildId(int groupPosition, int childPosition);
        public abstract bool HasStableIds { get; }
        public abstract View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
        public abstract View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
        public abstract bool IsChildSelectable(int groupPosition, int childPosition);
        public virtual bool AreAllItemsEnabled() => true;
        public virtual void OnGroupExpanded(int groupPosition) { }
        public virtual void OnGroupCollapsed(int groupPosition) { }
        public virtual void NotifyDataSetChanged() { foreach (var l in attached) l.dirty = true; }
        public virtual void NotifyDataSetInvalidated() => NotifyDataSetChanged();
    }

    public partial class ExpandableListView : ListView
    {
        IExpandableListAdapter expandableAdapter;
        readonly HashSet<int> expanded = new HashSet<int>();

        public ExpandableListView(Context context) : base(context) { }
        public ExpandableListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ExpandableListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected ExpandableListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public partial class GroupClickEventArgs : EventArgs
        {
            public GroupClickEventArgs(bool handled, ExpandableListView parent, View clickedView, int groupPosition, long id) { Handled = handled; Parent = parent; ClickedView = clickedView; GroupPosition = groupPosition; Id = id; }
            public bool Handled { get; set; }
            public ExpandableListView Parent { get; }
            public View ClickedView { get; }
            public int GroupPosition { get; }
            public long Id { get; }
        }

        public partial class ChildClickEventArgs : EventArgs
        {
            public ChildClickEventArgs(bool handled, ExpandableListView parent, View clickedView, int groupPosition, int childPosition, long id) { Handled = handled; Parent = parent; ClickedView = clickedView; GroupPosition = groupPosition; ChildPosition = childPosition; Id = id; }
            public bool Handled { get; set; }
            public ExpandableListView Parent { get; }
            public View ClickedView { get; }
            public int GroupPosition { get; }
            public int ChildPosition { get; }
            public long Id { get; }
        }

        public partial class GroupExpandEventArgs : EventArgs
        {
            public GroupExpandEventArgs(int groupPosition) { GroupPosition = groupPosition; }
            public int GroupPosition { get; }
        }

        public partial class GroupCollapseEventArgs : EventArgs
        {
            public GroupCollapseEventArgs(int groupPosition) { GroupPosition = groupPosition; }
            public int GroupPosition { get; }
        }

        public event EventHandler<GroupClickEventArgs> GroupClick;
        public event EventHandler<ChildClickEventArgs> ChildClick;
        public event EventHandler<GroupExpandEventArgs> GroupExpand;
        public event EventHandler<GroupCollapseEventArgs> GroupCollapse;

        public IExpandableListAdapter ExpandableListAdapter => expandableAdapter;

        public void SetAdapter(IExpandableListAdapter adapter)
        {
            (expandableAdapter as BaseExpandableListAdapter)?.attached.Remove(this);
            expandableAdapter = adapter;
            (adapter as BaseExpandableListAdapter)?.attached.Add(this);
            expanded.Clear();
            dirty = true;
        }

        /// <summary>
        /// The group-indicator setters in this stub ignore their arguments and draw nothing, unlike
        /// Android, where SetGroupIndicator sets the drawable shown beside each group and the
        /// bounds calls place it horizontally.
        /// </summary>
        public void SetGroupIndicator(Android.Graphics.Drawables.Drawable groupIndicator) { }
        public void SetIndicatorBounds(int left, int right) { }
        public void SetIndicatorBoundsRelative(int start, int end) { }
        public bool IsGroupExpanded(int groupPosition) => expanded.Contains(groupPosition);

        public bool ExpandGroup(int groupPosition)
        {
            if (!expanded.Add(groupPosition)) return false;
            dirty = true;
            (expandableAdapter as BaseExpandableListAdapter)?.OnGroupExpanded(groupPosition);
            GroupExpand?.Invoke(this, new GroupExpandEventArgs(groupPosition));
            return true;
        }

        public bool CollapseGroup(int groupPosition)
        {
            if (!expanded.Remove(groupPosition)) return false;
            dirty = true;
            (expandableAdapter as BaseExpandableListAdapter)?.OnGroupCollapsed(groupPosition);
            GroupCollapse?.Invoke(this, new GroupCollapseEventArgs(groupPosition));
            return true;
        }

        public override void HostLayout()
        {
            if (dirty && expandableAdapter != null)
            {
                dirty = false;
                RemoveAllViews();
                var a = expandableAdapter;
                for (int g = 0; g < a.GroupCount; g++)
                {
                    int group = g;
                    // This stub always passes null as convertView to GetGroupView and
                    // GetChildView, so adapters never get a view back for reuse, unlike Android,
                    // which may pass a recycled view of the same type.
                    var gv = a.GetGroupView(g, expanded.Contains(g), null, this);
                    if (gv != null)
                    {
                        if (!gv.HasClickHandler) gv.Click += (s, e) => OnGroupTapped(gv, group);
                        Place(gv);
                    }
                    if (!expanded.Contains(g)) continue;
                    int n = a.GetChildrenCount(g);
                    for (int c = 0; c < n; c++)
                    {
                        int child = c;
                        var cv = a.GetChildView(g, c, c == n - 1, null, this);
                        if (cv == null) continue;
                        if (!cv.HasClickHandler) cv.Click += (s, e) => OnChildTapped(cv, group, child);
                        Place(cv);
                    }
                }
            }
            base.HostLayout();
        }

        void Place(View v)
        {
            if (v.Parent is ViewGroup p) p.RemoveView(v);
            AddView(v);
        }

        void OnGroupTapped(View v, int group)
        {
            if (GroupClick != null)
            {
                var e = new GroupClickEventArgs(true, this, v, group, expandableAdapter.GetGroupId(group));
                GroupClick(this, e);
                if (e.Handled) return;
            }
            if (IsGroupExpanded(group)) CollapseGroup(group); else ExpandGroup(group);
        }

        void OnChildTapped(View v, int group, int child)
        {
            if (!expandableAdapter.IsChildSelectable(group, child)) return;
            ChildClick?.Invoke(this, new ChildClickEventArgs(true, this, v, group, child, expandableAdapter.GetChildId(group, child)));
        }
    }
}
