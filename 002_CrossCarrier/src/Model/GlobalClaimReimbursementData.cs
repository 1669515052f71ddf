/*
 * A value type that pairs a claim ID with a dependent sequence number.
 */
namespace CrossCarrier.Model
{
	public struct GlobalClaimReimbursementData
	{
		public string ClaimID { get; set; }
		public string DependentSequenceNumber { get; set; }

	}
}
