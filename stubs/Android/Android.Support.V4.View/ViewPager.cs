// Stand-in for Android.Support.V4.View.ViewPager and PagerAdapter: when the host lays the screen out, the adapter
// instantiates every page (all pages, no paging window) into the pager, the current one shown; SetCurrentItem fires PageSelected.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.View
{
    public partial class ViewPager : ViewGroup
    {
        PagerAdapter adapter;
        int currentItem;
        internal bool dirty;
        readonly List<Java.Lang.Object> pages = new List<Java.Lang.Object>();

        public ViewPager(Context context) : base(context) { }
        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ViewPager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<PageSelectedEventArgs> PageSelected;
        public partial class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position) { Position = position; }
            public int Position { get; }
        }

        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter != null) { adapter.attached.Remove(this); DestroyPages(); }
                adapter = value;
                currentItem = 0;
                if (value != null) value.attached.Add(this);
                dirty = true;
            }
        }

        public int CurrentItem { get => currentItem; set => SetCurrentItem(value, true); }

        public void SetCurrentItem(int item, bool smoothScroll)
        {
            int count = adapter?.Count ?? 0;
            if (count == 0) return;
            item = Math.Max(0, Math.Min(item, count - 1));
            if (item == currentItem) return;
            currentItem = item;
            PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
        }

        public int OffscreenPageLimit { get; set; } = 1;

        void DestroyPages()
        {
            for (int i = 0; i < pages.Count; i++) adapter.DestroyItem(this, i, pages[i]);
            adapter.FinishUpdate(this);
            pages.Clear();
        }

        public override void HostLayout()
        {
            if (dirty && adapter != null)
            {
                dirty = false;
                DestroyPages();
                adapter.StartUpdate(this);
                for (int i = 0; i < adapter.Count; i++) pages.Add(adapter.InstantiateItem(this, i));
                if (currentItem < pages.Count) adapter.SetPrimaryItem(this, currentItem, pages[currentItem]);
                adapter.FinishUpdate(this);
                if (currentItem >= pages.Count) currentItem = Math.Max(0, pages.Count - 1);
            }
            base.HostLayout();
        }

        // Stand-in only: the host swipes to a page.
        public void HostSwipeTo(int item) => SetCurrentItem(item, true);
        // Stand-in only: the page objects, in order.
        public IReadOnlyList<Java.Lang.Object> Pages => pages;
        // Stand-in only: the view of the page shown (the others are beside the screen), or null.
        public Android.Views.View HostShownPage
        {
            get { foreach (var c in Children) if (currentItem < pages.Count && adapter.IsViewFromObject(c, pages[currentItem])) return c; return null; }
        }
    }

    public abstract partial class PagerAdapter : Java.Lang.Object
    {
        internal readonly List<ViewPager> attached = new List<ViewPager>();
        public const int PositionUnchanged = -1;
        public const int PositionNone = -2;

        protected PagerAdapter() { }
        protected PagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract int Count { get; }
        public abstract bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object);
        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => throw new NotSupportedException("Required method instantiateItem was not overridden");
        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) => throw new NotSupportedException("Required method destroyItem was not overridden");
        public virtual int GetItemPosition(Java.Lang.Object @object) => PositionUnchanged;
        public virtual void StartUpdate(ViewGroup container) { }
        public virtual void FinishUpdate(ViewGroup container) { }
        public virtual void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object) { }
        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position) => null;
        public string GetPageTitle(int position) => GetPageTitleFormatted(position)?.ToString();
        public void NotifyDataSetChanged() { foreach (var p in attached) p.dirty = true; }
    }
}
