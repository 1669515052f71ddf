/*
 * Sections that a claim list can be filtered by, including All.
 */
namespace CrossCarrier.Enums
{
	public enum ClaimFilterSection
	{
		All,
		MemberName,
		Claim,
		Location,
		FlaggedOption,
		DateItems
	}
}
