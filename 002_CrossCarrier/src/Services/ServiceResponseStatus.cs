/*
 * Outcome of a service call. Ok, OK and Successful are aliases of Success, so all four compare
 * equal.
 */
namespace CrossCarrier.Services
{
	public enum ServiceResponseStatus
	{
		Success,
		Ok = Success,
		OK = Success,
		Successful = Success,
		InvalidSession,
		Error
	}
}
