/*
 * Rows of a claim submission form. Values follow declaration order, so inserting a member shifts
 * every later value.
 */
using System.Net.Http.Headers;

namespace CrossCarrier.Enums
{
	public enum ClaimSubmissionCell
	{
		ClaimRegarding,
		ClaimNickname,
		BilledCurrency,
		ClaimAmount,
		DateOfService,
		TypeOfService,
		OtherTypeOfService,
		Diagnosis,
		ServicesProvided,
        HealthcareProvider,
		ProviderCountry,
		ProviderCity,
		AddPhoto,
		PatientDateOfBirth,
        ProviderFacilityName
	}
}
