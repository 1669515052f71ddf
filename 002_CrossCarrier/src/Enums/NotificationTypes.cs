/*
 * Notification kinds, with None as 0 and the default.
 */
namespace CrossCarrier.Enums
{
	public enum NotificationTypes
	{
		None,
		NBA,
		HealthyNotes,
		EPMP,
		OON,
		GapsInCare
	}
}
