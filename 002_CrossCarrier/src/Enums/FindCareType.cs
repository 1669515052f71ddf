/*
 * Kinds of care search, from quick care and the emergency room through international, United
 * States and recommended-link searches.
 */
namespace CrossCarrier.Enums
{
	public enum FindCareType
	{
		QuickCare,
		EmergencyRoom,
		Pharmacy,
		Hospital,
		UrgentClinic,
		ConvenienceClinic,
		MentalHealthSubstanceAbuseFacilitiy,
		PrimaryCarePhysician, 
		Counselor,
        InternationalSearch,
        UnitedStatesSearch,
        RecommendedLinks
	}
}
