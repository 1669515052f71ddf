/*
 * Identifies the first or second photo slot when submitting a global claim.
 */
using System.Net.Http.Headers;

namespace CrossCarrier.Enums
{
	public enum GlobalSubmitClaimImage
	{
		Photo1,
		Photo2
	}
}
