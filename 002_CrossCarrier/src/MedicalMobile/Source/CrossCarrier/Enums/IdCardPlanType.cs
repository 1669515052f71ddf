namespace CrossCarrier.Enums
{
	public enum IdCardPlanType
	{
		medical,
		rx,
		vision,
		dental,
		behavioral
	}
}
