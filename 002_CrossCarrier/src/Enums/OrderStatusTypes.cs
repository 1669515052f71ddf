/*
 * Order status colors: gray, blue or red.
 */
namespace CrossCarrier.Enums
{
    public enum OrderStatusTypes
    {
        Gray,
        Blue,
        Red
    }
}
