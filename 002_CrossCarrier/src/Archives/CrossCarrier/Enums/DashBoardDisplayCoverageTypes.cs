namespace CrossCarrier.Enums
{
	public enum DashBoardDisplayCoverageTypes
	{
		NONE,
		MEDICAL,
		DENTAL,
		VISION,
	}
}
