/*
 * Processing modes for medicine or order flows.
 */
namespace CrossCarrier.Enums
{
    public enum ProcessingModes
    {
        Medicine,
        Order
    }
}
