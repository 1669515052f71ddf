// Stand-in for Android.Support.V7.Widget.SearchView: a LinearLayout with a query text.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Support.V7.Widget
{
    public partial class SearchView : Android.Widget.LinearLayout
    {
        public SearchView(Context context) : base(context) { }
        public SearchView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected SearchView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public string Query { get; private set; } = "";
        public void SetQuery(string query, bool submit) => Query = query ?? "";
    }
}
