/*
 * Enumerates four communication preference categories, named with underscores between words.
 */
namespace CrossCarrier.Droid
{
    public enum CommunicationPrefsEnum
    {
        Benefits_and_plans,
        Claims_billing_and_payments,
        Tax_documents,
        Offers_and_programs
    }
}
