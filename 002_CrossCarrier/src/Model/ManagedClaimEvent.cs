/*
 * Callback delegate for managed claim events, with no parameters and no result.
 */
namespace CrossCarrier.Model
{
	public delegate void ManagedClaimEvent();
}
