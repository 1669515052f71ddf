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
    }

    public partial interface IMenuItem : IJavaObject
    {
        int ItemId { get; }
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
        public IMenuItem Add(int groupId, int itemId, int order, string title) { var i = new MenuItem(itemId, title); Items.Add(i); return i; }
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
        public MenuInflater(Android.Content.Context context) { }
        protected MenuInflater(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public void Inflate(int menuRes, IMenu menu)
        {
            var doc = ResourceTable.Xml(menuRes) ?? throw new InflateException("Menu resource #0x" + menuRes.ToString("x") + " not found");
            System.Xml.Linq.XNamespace a = "http://schemas.android.com/apk/res/android";
            foreach (var item in doc.Root.Descendants("item"))
            {
                var mi = menu.Add(0, ResourceTable.IdOf((string)item.Attribute(a + "id")), 0, ResourceTable.Resolve((string)item.Attribute(a + "title")));
                if ((string)item.Attribute(a + "visible") == "false") mi.SetVisible(false);
            }
        }
    }
}
