// Stand-in for the view-type members of Android.Widget.IAdapter (see Android.Widget/BaseAdapter.cs; BaseAdapter has them).
namespace Android.Widget
{
    public partial interface IAdapter
    {
        int ViewTypeCount { get; }
        int GetItemViewType(int position);
    }
}
