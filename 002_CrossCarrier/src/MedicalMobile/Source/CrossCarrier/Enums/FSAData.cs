namespace CrossCarrier.Enums
{
	public enum FSAData
	{
		Previous,
		Current
	}
}
