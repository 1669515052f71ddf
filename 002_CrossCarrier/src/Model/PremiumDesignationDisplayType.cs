/*
 * Premium designation display styles, including a member named Null whose value is 3.
 */
namespace CrossCarrier.Model
{
	public enum PremiumDesignationDisplayType
	{
		UnetTiered,
		Tier0,
        NotUnetTiered,
        Null,
		Blue,
		PremiumCode,
		QualityRating
	}
}
