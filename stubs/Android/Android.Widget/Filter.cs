// Stand-in for Android.Widget.Filter, Filter.FilterResults, IFilterListener and IFilterable: a request is filtered later
// through the main looper (Android runs PerformFiltering on a worker, then PublishResults on the UI thread); a newer
// request drops the one still waiting, as Android's does.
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

        int requests;

        public partial interface IFilterListener : IJavaObject { void OnFilterComplete(int count); }

        public void InvokeFilter(ICharSequence constraint) => InvokeFilter(constraint, null);
        public void InvokeFilter(string constraint) => InvokeFilter(constraint == null ? null : new Java.Lang.String(constraint));
        public void InvokeFilter(ICharSequence constraint, IFilterListener listener)
        {
            int request = ++requests;
            Android.OS.Looper.MainLooper.Post(() =>
            {
                if (request != requests) return;
                var results = PerformFiltering(constraint) ?? new FilterResults();
                int count = results.Count;
                PublishResults(constraint, results);
                listener?.OnFilterComplete(count);
            });
        }

        public partial class FilterResults : Java.Lang.Object
        {
            public FilterResults() { }
            protected FilterResults(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public Java.Lang.Object Values { get; set; }
            public int Count { get; set; }
        }
    }
}
