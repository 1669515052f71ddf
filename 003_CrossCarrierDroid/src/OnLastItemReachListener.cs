/*
 * Parameterless callback raised when the last item of a list is reached.
 */
namespace CrossCarrier.Droid
{
	public interface OnLastItemReachListener
	{
		void onLastItem();
	}
}
