/*
 * Reports a clicked search item's position together with the view that was clicked.
 */
using Android.Views;

namespace CrossCarrier.Droid
{
	public interface OnSearchItemClickListener
	{
		void onItemClick(int position, View view);
	}
}
