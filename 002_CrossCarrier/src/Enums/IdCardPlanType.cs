/*
 * ID card plan types. The lowercase and capitalized names are distinct values, not aliases.
 */
namespace CrossCarrier.Enums
{
	public enum IdCardPlanType
	{
		medical,
		rx,
		vision,
		dental,
		behavioral,
		Medical,
		Dental,
		ORX,
		VISION,
		BH
	}
}
