/*
 * Order status icons, mostly on/off pairs for each stage, plus one red in-process image.
 */
namespace CrossCarrier.Enums
{
    public enum OrderStatusImages
    {
        Placed_On,
        Placed_Off,
        Processed_On,
        Processed_Off,
        InProcess_Red,
        Shipped_On,
        Shipped_Off,
        Recieved_On,
        Recieved_Off
    }
}
