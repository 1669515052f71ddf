/*
 * Credit card screen context: medicine cabinet or settings.
 */
namespace CrossCarrier.Enums
{
    public enum CreditCardMode
    {
        MedicineCabinet,
        Settings
    }
}
