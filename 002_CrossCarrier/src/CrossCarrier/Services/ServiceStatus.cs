namespace CrossCarrier.Services
{
	public enum ServiceResponseStatus
	{
		Success,
		InvalidSession,
		Error
	}
}
