/*
 * Rows of the card update form, from name on card to zip code. Values follow declaration order.
 */
namespace CrossCarrier.Enums
{
    public enum UpdateCCCell
    {
        NameOnCard,
        CCType,
        CardNumber,
        ExpirationDate,
        SecurityCode,
        BillingAddressLine1,
        BillingAddressLine2,
        City,
        State,
        Zipcode
    }
}
