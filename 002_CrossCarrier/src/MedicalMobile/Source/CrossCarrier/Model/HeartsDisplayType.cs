namespace CrossCarrier.Model
{
	public enum HeartsDisplayType
	{
		Blue,
		Grey,
        OutBlue
	}
}
