/*
 * Brand color slots: primary, secondary and four named colors.
 */
namespace CrossCarrier.Enums
{
	public enum BrandColorType
	{
		Primary,
		Secondary,
		Green,
		Red,
		Yellow,
		Orange
	}
}
