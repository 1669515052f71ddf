// Stand-in for Android.Widget.AdapterView.SelectedView (see Android.Widget/AdapterView.cs): the item view of the selected position.
namespace Android.Widget
{
    public abstract partial class AdapterView
    {
        // a Spinner shows only its selected item; a list shows all, in order
        public Android.Views.View SelectedView => SelectedItemPosition < 0 ? null : ChildCount == 1 ? GetChildAt(0) : GetChildAt(SelectedItemPosition);
    }
}
