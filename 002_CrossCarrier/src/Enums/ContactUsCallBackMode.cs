/*
 * Contact options, numbered 0 to 3 explicitly so their values stay fixed.
 */
namespace CrossCarrier.Enums
{
	public enum ContactUsCallBackMode
	{
		TalkWithUsNow = 0,
		ScheduleACallback = 1,
		NurseLine = 2,
		ChangeMyPCP = 3
	}
}
