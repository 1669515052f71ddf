namespace CrossCarrier.Services
{
	public enum ServiceResponseStatus
	{
		Success,
		Ok = Success,
		InvalidSession,
		Error
	}
}
