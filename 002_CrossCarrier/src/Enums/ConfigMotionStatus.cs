/*
 * Motion status values: Active, Eligible and Unkown, spelled as declared.
 */
namespace CrossCarrier.Enums
{
    public enum ConfigMotionStatus
    {
        Active,
        Eligible,
		Unkown
    }
}
