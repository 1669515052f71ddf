// Stand-in for Android.Widget.IAdapter / IListAdapter / ISpinnerAdapter, BaseAdapter, BaseAdapter<T> and
// ArrayAdapter<T>: the adapters of ListView and Spinner. ArrayAdapter inflates its item layout and shows
// each item's text in it (the item view's own TextView, or the first TextView in it).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
    public partial interface IAdapter : IJavaObject
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }
    public partial interface IListAdapter : IAdapter { }
    public partial interface ISpinnerAdapter : IAdapter { View GetDropDownView(int position, View convertView, ViewGroup parent); }

    public abstract partial class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        internal readonly List<AdapterView> attached = new List<AdapterView>();
        protected BaseAdapter() { }
        protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);
        public virtual int ViewTypeCount => 1;
        public virtual int GetItemViewType(int position) => 0;
        public virtual bool HasStableIds => false;
        public virtual bool IsEmpty => Count == 0;
        public virtual bool IsEnabled(int position) => true;
        public virtual bool AreAllItemsEnabled() => true;
        public virtual void NotifyDataSetChanged() { foreach (var a in attached) a.dirty = true; }
        public virtual void NotifyDataSetInvalidated() => NotifyDataSetChanged();
    }

    public abstract partial class BaseAdapter<T> : BaseAdapter
    {
        protected BaseAdapter() { }
        protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public abstract T this[int position] { get; }
        public override Java.Lang.Object GetItem(int position) => this[position] as Java.Lang.Object ?? (this[position] is string s ? (Java.Lang.Object)s : null);
    }

    public partial class ArrayAdapter : BaseAdapter
    {
        internal readonly List<object> items;
        internal readonly Context context;
        internal readonly int resource;
        internal int dropDownResource;

        public ArrayAdapter(Context context, int resource) : this(context, resource, new List<object>()) { }
        internal ArrayAdapter(Context context, int resource, IEnumerable<object> objects) { this.context = context; this.resource = resource; items = objects.ToList(); }
        protected ArrayAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public static ArrayAdapter CreateFromResource(Context context, int textArrayResId, int textViewResId)
            => new ArrayAdapter(context, textViewResId, context.Resources.GetStringArray(textArrayResId));

        public override int Count => items.Count;
        public override Java.Lang.Object GetItem(int position) => items[position] as Java.Lang.Object ?? (Java.Lang.Object)items[position]?.ToString();
        public override long GetItemId(int position) => position;
        public void SetDropDownViewResource(int resource) => dropDownResource = resource;
        public void Clear() { items.Clear(); NotifyDataSetChanged(); }
        public void Add(Java.Lang.Object item) { items.Add(item); NotifyDataSetChanged(); }

        public override View GetView(int position, View convertView, ViewGroup parent) => ItemView(resource, position, convertView, parent);
        public override View GetDropDownView(int position, View convertView, ViewGroup parent) => ItemView(dropDownResource != 0 ? dropDownResource : resource, position, convertView, parent);

        View ItemView(int layout, int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? LayoutInflater.From(context).Inflate(layout, parent, false);
            var text = view as TextView ?? Find(view);
            if (text != null) text.Text = items[position]?.ToString();
            return view;
        }

        static TextView Find(View v)
        {
            if (v is TextView t) return t;
            if (v is ViewGroup g) foreach (var c in g.Children) { var f = Find(c); if (f != null) return f; }
            return null;
        }
    }

    public partial class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int resource) : base(context, resource) { }
        public ArrayAdapter(Context context, int resource, IList<T> objects) : base(context, resource, objects.Cast<object>()) { }
        public ArrayAdapter(Context context, int resource, T[] objects) : base(context, resource, objects.Cast<object>()) { }
        public ArrayAdapter(Context context, int resource, int textViewResourceId, IList<T> objects) : base(context, resource, objects.Cast<object>()) { }
        protected ArrayAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public void Add(T item) { items.Add(item); NotifyDataSetChanged(); }
        public void AddAll(ICollection<T> collection) { items.AddRange(collection.Cast<object>()); NotifyDataSetChanged(); }
        public new T GetItem(int position) => (T)items[position];
        public int GetPosition(T item) => items.IndexOf(item);
    }
}
