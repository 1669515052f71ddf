// Stand-in for Android.Support.Design.Widget.TabLayout: tabs are child views the host taps to select; selecting fires the
// listeners and, with SetupWithViewPager, turns the pager's page (and the pager's page selects the tab).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.Design.Widget
{
    using View = Android.Views.View;

    public partial class TabLayout : HorizontalScrollView
    {
        readonly List<Tab> tabs = new List<Tab>();
        readonly List<IOnTabSelectedListener> listeners = new List<IOnTabSelectedListener>();
        readonly LinearLayout strip;
        Tab selected;
        Android.Support.V4.View.ViewPager pager;

        public TabLayout(Context context) : this(context, null) { }
        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs) { strip = new LinearLayout(context); AddView(strip); }
        protected TabLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public partial interface IOnTabSelectedListener : IJavaObject
        {
            void OnTabReselected(Tab tab);
            void OnTabSelected(Tab tab);
            void OnTabUnselected(Tab tab);
        }

        public int TabCount => tabs.Count;
        public int SelectedTabPosition => selected?.Position ?? -1;
        public Tab NewTab() => new Tab(this);
        public Tab GetTabAt(int index) => index >= 0 && index < tabs.Count ? tabs[index] : null;
        public void AddOnTabSelectedListener(IOnTabSelectedListener listener) { if (!listeners.Contains(listener)) listeners.Add(listener); }
        public void RemoveOnTabSelectedListener(IOnTabSelectedListener listener) => listeners.Remove(listener);

        public void AddTab(Tab tab) => AddTab(tab, tabs.Count == 0);
        public void AddTab(Tab tab, bool setSelected)
        {
            tabs.Add(tab);
            strip.AddView(tab.view);
            if (setSelected) tab.Select();
        }

        public void RemoveAllTabs() { tabs.Clear(); strip.RemoveAllViews(); selected = null; }

        public void SetupWithViewPager(Android.Support.V4.View.ViewPager viewPager)
        {
            pager = viewPager;
            RemoveAllTabs();
            var adapter = viewPager?.Adapter;
            if (adapter == null) return;
            for (int i = 0; i < adapter.Count; i++) AddTab(NewTab().SetText(adapter.GetPageTitle(i)), false);
            if (tabs.Count > 0) SelectTab(tabs[Math.Min(viewPager.CurrentItem, tabs.Count - 1)]);
            viewPager.PageSelected += (s, e) => { var t = GetTabAt(e.Position); if (t != null && t != selected) SelectTab(t); };
        }

        internal void SelectTab(Tab tab)
        {
            var old = selected;
            if (old == tab) { foreach (var l in listeners.ToArray()) l.OnTabReselected(tab); return; }
            selected = tab;
            if (old != null) { old.view.Selected = false; foreach (var l in listeners.ToArray()) l.OnTabUnselected(old); }
            tab.view.Selected = true;
            if (pager != null && pager.CurrentItem != tab.Position) pager.SetCurrentItem(tab.Position, true);
            foreach (var l in listeners.ToArray()) l.OnTabSelected(tab);
        }

        public sealed partial class Tab : Java.Lang.Object
        {
            readonly TabLayout parent;
            internal readonly TabView view;
            TextView label;

            internal Tab(TabLayout parent) { this.parent = parent; view = new TabView(parent.Context, this); }

            public int Position => parent.tabs.IndexOf(this);
            public bool IsSelected => parent.selected == this;
            public View CustomView { get; private set; }
            public string Text => label?.Text;
            public Java.Lang.Object Tag { get; set; }

            public Tab SetCustomView(View customView)
            {
                view.RemoveAllViews();
                CustomView = customView;
                if (customView != null) { if (customView.Parent is ViewGroup p) p.RemoveView(customView); view.AddView(customView); }
                else if (label != null) view.AddView(label);
                return this;
            }

            public Tab SetText(string text)
            {
                if (label == null) { label = new TextView(parent.Context); if (CustomView == null) view.AddView(label); }
                label.Text = text ?? "";
                return this;
            }

            public void Select() => parent.SelectTab(this);
        }

        // the view of a tab: a tap selects it
        internal sealed class TabView : LinearLayout
        {
            readonly Tab tab;
            public TabView(Context context, Tab tab) : base(context) { this.tab = tab; Clickable = true; }
            public override bool HasClickHandler => true;
            public override bool PerformClick() { if (!Enabled) return false; tab.Select(); base.PerformClick(); return true; }
        }
    }
}
