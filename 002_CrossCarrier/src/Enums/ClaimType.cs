/*
 * Claim categories: AccumRx, behavioral, medical and Rx.
 */
namespace CrossCarrier.Enums
{
	public enum ClaimType
	{
		AccumRx,
		Behavioral,
		Medical,
		Rx
	}
}
