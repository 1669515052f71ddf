/*
 * FSA data periods. YearToDateContributionAmount and Electronic both alias Current.
 */
namespace CrossCarrier.Enums
{
	public enum FSAData
	{
		Previous,
		Current,
		YearToDateContributionAmount = Current,
		Electronic = Current
	}
}
