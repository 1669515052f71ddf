/*
 * Gender values, with Unknown as 0 and therefore the default.
 */
namespace CrossCarrier.Enums
{
	public enum GenderType
	{
		Unknown,
		Female,
		Male
	}
}
