/*
 * Brand identifiers. Synevan and SYNEVAN are distinct members with different values.
 */
namespace CrossCarrier.Enums
{
	public enum BrandType
	{
		Synevan,
		DORDEDEX,
		DORVOZA,
		CandS,
		DOMESTIC,
		EXPAT,
		AAH,
		BELRANIX,
		Blue,
		CYTEVAN,
		Current,
		Dorlezo,
		SYNEVAN,
		Select,
		SelroRel,
		Sydarex
	}
}
