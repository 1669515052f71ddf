/*
 * Shipping address screen context, coded 11 for medicine cabinet and 12 for settings.
 */
namespace CrossCarrier.Enums
{
    public enum ShippingAddressScreenMode
    {
        MedicineCabinet = 11,
        Settings = 12
    }
}
