/*
 * Medical, Rx and behavioral coverage, each with _In and _Out variants.
 */
namespace CrossCarrier.Enums
{
	public enum CoverageType
	{
		Medical_In,
		Medical_Out,
		Rx_In,
		Rx_Out,
		Behavioral_In,
		Behavioral_Out
	}
}
