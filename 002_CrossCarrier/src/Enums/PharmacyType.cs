/*
 * Pharmacy kinds: mail order or retail.
 */
namespace CrossCarrier.Enums
{
	public enum PharmacyType
	{
		MailOrder,
		Retail
	}
}
