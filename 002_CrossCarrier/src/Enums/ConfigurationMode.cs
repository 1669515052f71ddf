/*
 * Configuration modes; IContactUsService takes one to choose its contact configuration.
 */
namespace CrossCarrier.Enums
{
	public enum ConfigurationMode
	{
		GE,
		CAndS,
		Global,
		EAndI,
		DORDEDEXWest
	}
}
