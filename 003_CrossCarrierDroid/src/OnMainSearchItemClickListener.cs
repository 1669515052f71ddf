/*
 * Passes the clicked view and its associated Feature from main search.
 */
using Android.Views;
using CrossCarrier.Model;

namespace CrossCarrier.Droid
{
	public interface OnMainSearchItemClickListener
	{
		void onItemClick(View view, Feature key);
	}
}
