namespace CrossCarrier.Enums
{
	public enum BrandType
	{
		Synevan,
		DORDEDEX,
		DORVOZA,
		CandS
	}
}
