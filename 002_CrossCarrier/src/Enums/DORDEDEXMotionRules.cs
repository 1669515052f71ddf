/*
 * Motion rule kinds: frequency, intensity and tenacity.
 */
namespace CrossCarrier.Enums
{
    public enum DORDEDEXMotionRules
    {
        Frequency,
        Intensity,
        Tenacity
    }
}
