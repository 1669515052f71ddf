/*
 * Daily or monthly display. The lowercase members alias the capitalized ones.
 */
namespace CrossCarrier.Enums
{
    public enum MotionDisplayStatus
    {
        Daily, Monthly,
        daily = Daily, monthly = Monthly
    }
}
