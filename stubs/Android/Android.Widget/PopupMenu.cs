// Stand-in for Android.Widget.PopupMenu: its menu is shown to the host like a dialog (its items are the buttons);
// pressing one fires MenuItemClick.
using System;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
    public partial class PopupMenu : Java.Lang.Object
    {
        readonly Context context;
        readonly Menu menu = new Menu();

        public PopupMenu(Context context, View anchor) { this.context = context; }
        protected PopupMenu(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public partial class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs(bool handled, IMenuItem item) { Handled = handled; Item = item; }
            public bool Handled { get; set; }
            public IMenuItem Item { get; }
        }

        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;
        public event EventHandler DismissEvent;
        public IMenu Menu => menu;
        public MenuInflater MenuInflater => new MenuInflater(context);

        public void Show()
        {
            var d = new Android.App.Dialog(context);
            foreach (var item in menu.Items.Where(i => i.IsVisible))
            {
                var it = item;
                d.AddButton(it.TitleFormatted, it.ItemId, (s, e) => MenuItemClick?.Invoke(this, new MenuItemClickEventArgs(true, it)), null);
            }
            d.DismissEvent += (s, e) => DismissEvent?.Invoke(this, EventArgs.Empty);
            d.Show();
        }
    }
}
