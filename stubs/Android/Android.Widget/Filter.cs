// Stand-in for Android.Widget.Filter, Filter.FilterResults and IFilterable: filtering runs at once on the calling thread
// (Android runs PerformFiltering on a worker, then PublishResults on the UI thread).
using System;
using Android.Runtime;
using Java.Lang;

namespace Android.Widget
{
    public partial interface IFilterable : IJavaObject
    {
        Filter Filter { get; }
    }

    public abstract partial class Filter : Java.Lang.Object
    {
        protected Filter() { }
        protected Filter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        protected abstract FilterResults PerformFiltering(ICharSequence constraint);
        protected abstract void PublishResults(ICharSequence constraint, FilterResults results);

        public void InvokeFilter(ICharSequence constraint) => PublishResults(constraint, PerformFiltering(constraint) ?? new FilterResults());
        public void InvokeFilter(string constraint) => InvokeFilter(constraint == null ? null : new Java.Lang.String(constraint));

        public partial class FilterResults : Java.Lang.Object
        {
            public FilterResults() { }
            protected FilterResults(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public Java.Lang.Object Values { get; set; }
            public int Count { get; set; }
        }
    }
}
