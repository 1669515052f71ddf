/*
 * Drug kinds for estimates, numbered from 1, so the default value 0 matches no member.
 */
namespace CrossCarrier.Enums
{
	public enum DrugEstimateType
	{
		BrandName = 1,
		Generic = 2,
		OTC = 3,
		BrandedGeneric = 4
	}
}
