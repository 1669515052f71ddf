/*
 * Callback that reports the list position of a clicked notification.
 */
namespace CrossCarrier.Droid
{
	public interface OnNotificationClickListener
	{
		void onItemClick(int position);
	}
}
