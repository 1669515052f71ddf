// Stand-in for ArrayAdapter(Context, int, list of strings) of Android.Widget.ArrayAdapter (see Android.Widget/BaseAdapter.cs).
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace Android.Widget
{
    public partial class ArrayAdapter
    {
        public ArrayAdapter(Context context, int resource, IList<string> objects) : this(context, resource, objects.Cast<object>()) { }
    }
}
