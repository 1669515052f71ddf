/*
 * Heart icon styles: several colors plus an outlined blue.
 */
namespace CrossCarrier.Model
{
	public enum HeartsDisplayType
	{
		Blue,
		Grey,
        OutBlue,
		Green,
		Red,
		Yellow
	}
}
