/*
 * User kinds. Standard is explicitly 0 and the rest follow in order.
 */
namespace CrossCarrier.Enums
{
	public enum UserType
	{
		Standard = 0,
		Global,
		CandS,
		LegacyDorlezo,
		Dorlezo,
		DORDEDEXWest,
		LOX,
		WageWorks,
		DORDEDEX,
		DELAWARE,
		GEMA,
		MEMBER,
		ThirdPartyProvider
	}
}
