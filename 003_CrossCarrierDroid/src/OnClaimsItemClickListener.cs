/*
 * Callback that reports the list position of a clicked claims item.
 */
using Android.Views;

namespace CrossCarrier.Droid
{
	public interface OnClaimsItemClickListener
	{
		void onItemClick(int position);
	}
}
