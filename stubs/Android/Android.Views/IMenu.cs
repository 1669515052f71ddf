// Stand-in for Android.Views.IMenu / IMenuItem / MenuInflater: the options menu items, which the host
// shows and can tap (by title) into Activity.OnOptionsItemSelected.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Views
{
    public partial interface IMenu : IJavaObject
    {
        IMenuItem Add(string title);
        IMenuItem Add(int groupId, int itemId, int order, string title);
        IMenuItem FindItem(int id);
        IMenuItem GetItem(int index);
        int Size();
        void Clear();
        void RemoveItem(int id);
        void SetGroupVisible(int group, bool visible);
    }

    public partial interface IMenuItem : IJavaObject
    {
        int ItemId { get; }
        int GroupId { get; }
        View ActionView { get; }
        IMenuItem SetActionView(View view);
        IMenuItem SetTitle(Java.Lang.ICharSequence title);
        string TitleFormatted { get; }
        bool IsVisible { get; }
        bool IsEnabled { get; }
        IMenuItem SetTitle(string title);
        IMenuItem SetVisible(bool visible);
        IMenuItem SetEnabled(bool enabled);
        IMenuItem SetIcon(int iconRes);
        IMenuItem SetShowAsAction(ShowAsAction actionEnum);
    }

    [Flags]
    public enum ShowAsAction { Never = 0, IfRoom = 1, Always = 2, WithText = 4, CollapseActionView = 8 }

    // Stand-in only: the IMenu the host gives to OnCreateOptionsMenu.
    public sealed class Menu : Java.Lang.Object, IMenu
    {
        public readonly List<MenuItem> Items = new List<MenuItem>();
        public IMenuItem Add(string title) => Add(0, 0, 0, title);
        public IMenuItem Add(int groupId, int itemId, int order, string title) { var i = new MenuItem(itemId, title) { GroupId = groupId }; Items.Add(i); return i; }
        public void SetGroupVisible(int group, bool visible) { foreach (var i in Items) if (i.GroupId == group) i.SetVisible(visible); }
        public IMenuItem FindItem(int id) => Items.FirstOrDefault(i => i.ItemId == id);
        public IMenuItem GetItem(int index) => Items[index];
        public int Size() => Items.Count;
        public void Clear() => Items.Clear();
        public void RemoveItem(int id) => Items.RemoveAll(i => i.ItemId == id);
    }

    public sealed class MenuItem : Java.Lang.Object, IMenuItem
    {
        public MenuItem(int id, string title) { ItemId = id; TitleFormatted = title; }
        public int ItemId { get; }
        public int GroupId { get; internal set; }
        public View ActionView { get; private set; }
        public IMenuItem SetActionView(View view) { ActionView = view; return this; }
        public IMenuItem SetTitle(Java.Lang.ICharSequence title) { TitleFormatted = title?.ToString(); return this; }
        public string TitleFormatted { get; private set; }
        public bool IsVisible { get; private set; } = true;
        public bool IsEnabled { get; private set; } = true;
        public IMenuItem SetTitle(string title) { TitleFormatted = title; return this; }
        public IMenuItem SetVisible(bool visible) { IsVisible = visible; return this; }
        public IMenuItem SetEnabled(bool enabled) { IsEnabled = enabled; return this; }
        public IMenuItem SetIcon(int iconRes) => this;
        public IMenuItem SetShowAsAction(ShowAsAction actionEnum) => this;
    }

    public partial class MenuInflater : Java.Lang.Object
    {
        readonly Android.Content.Context context;
        public MenuInflater(Android.Content.Context context) { this.context = context; }
        protected MenuInflater(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public void Inflate(int menuRes, IMenu menu)
        {
            var doc = ResourceTable.Xml(menuRes) ?? throw new InflateException("Menu resource #0x" + menuRes.ToString("x") + " not found");
            System.Xml.Linq.XNamespace a = "http://schemas.android.com/apk/res/android";
            foreach (var item in doc.Root.Descendants("item"))
            {
                var group = item.Parent?.Name.LocalName == "group" ? ResourceTable.IdOf((string)item.Parent.Attribute(a + "id")) : 0;
                var mi = menu.Add(group, ResourceTable.IdOf((string)item.Attribute(a + "id")), 0, ResourceTable.Resolve((string)item.Attribute(a + "title")));
                if ((string)item.Attribute(a + "visible") == "false") mi.SetVisible(false);
                // app:actionLayout / android:actionLayout: the item's action view
                var layout = item.Attributes().FirstOrDefault(x => x.Name.LocalName == "actionLayout");
                if (layout != null && ResourceTable.IdOf(layout.Value) != 0) mi.SetActionView(LayoutInflater.From(context).Inflate(ResourceTable.IdOf(layout.Value), null));
            }
        }
    }
}
