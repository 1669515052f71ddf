/*
 * Enumerates three billing record kinds: a credit card and two addresses.
 */
namespace CrossCarrier.Droid
{
    public enum BillingType
    {
        CreditCard,
        ShippingAddress,
        BillingAddress
    }
}
