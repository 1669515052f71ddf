/*
 * Dashboard coverage types. The mixed-case members are aliases of the uppercase values.
 */
namespace CrossCarrier.Enums
{
	public enum DashBoardDisplayCoverageTypes
	{
		NONE,
		MEDICAL,
		DENTAL,
		VISION,
		Medical = MEDICAL,
		medical = MEDICAL,
		Dental = DENTAL,
	}
}
