/*
 * Prescription states: refill, renewal, non-actionable or mail-order candidate.
 */
namespace CrossCarrier.Enums
{
	public enum PrescriptionStateType
	{
		Refill,
		Renewal,
		NonActionable,
		MailOrderCandidate
	}
}
