/*
 * Builds the filter panel for a global provider search from two remote lookups. It fetches
 * provider types and then specialties from the directory service, and turns each list into a
 * spinner whose visible entries are descriptions and whose codes sit in a matching list. It then
 * adds a preferred-only checkbox and a distance spinner. Each fetch wraps its outcome in a
 * ServiceResponse, so a failed lookup leaves that spinner empty and the remaining sections are
 * still built.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using CrossCarrier.Model;
using CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions;
using CrossCarrier.Services;
using Newtonsoft.Json;
using ModernHttpClient;
using System.Net.Http;
using System.Linq;

namespace CrossCarrier.Strategies.ProviderSearch
{
	public class GlobalFilterStrategy : BaseFilterStrategy, IFilterStrategy
	{
		public GlobalFilterStrategy ()
		{
		}

		/// <summary>
		/// The two lookups are awaited one after the other, so specialties are requested only after
		/// the types call has finished or failed.
		/// </summary>
		public async Task<IEnumerable<ProviderFilterSection>> GetFilterSections(
			ProviderSearchNode searchType,
			IEnumerable<Model.ProviderSearch> currentSearchResults,
			CancellationToken cToken)
		{
			ServiceResponse<GlobalProviderTypeResponse> typeResponses =
				await GetGlobalProviderTypes(cToken).ConfigureAwait(false);
			ServiceResponse<GlobalProviderSpecialtyResponse> specialResponse =
				await GetGlobalProviderSpecialties(cToken).ConfigureAwait(false);

			// Codes and descriptions are filled in the same loop, so the code at position i always
			// belongs to the description at position i.
			var typeCodes = new List<string>();
			var typeDescriptions = new List<string>();
			var typeOption = GetProviderTypeFilter();
			// On an error response, the type spinner gets an empty option list and its filterCodes
			// are left untouched.
			typeResponses.OnSuccess(obj => {
				foreach (GlobalProviderType type in obj.providerTypes) {
					typeCodes.Add(type.code);
					typeDescriptions.Add(type.description);
				}
				typeOption.filterCodes = typeCodes;
				typeOption.SetFilterOptions(typeDescriptions);
			}).OnError(obj => {
				typeOption.SetFilterOptions(new List<string>());
			});

			var specialtyCodes = new List<string>();
			var specialtyDescriptions = new List<string>();
			var specialtyOption = GetSpecialtyFilter("Specialty", "specialityCode");
			specialResponse.OnSuccess(obj => {
				foreach (GlobalProviderSpecialty type in obj.providerSpecialties) {
					specialtyCodes.Add(type.code);
					specialtyDescriptions.Add(type.description);
				}
				specialtyOption.filterCodes = specialtyCodes;
				specialtyOption.SetFilterOptions(specialtyDescriptions);
				// This flag is changed only on success; after an error it keeps whatever value
				// GetSpecialtyFilter gave it.
				specialtyOption.isLocal = false;
			}).OnError(obj => {
				specialtyOption.SetFilterOptions(new List<string>());
			});

			var preferredOption = GetPreferredFilter();
			var distanceOption = GetDistanceFilter();
			// Preselects the second distance entry (index 1) rather than the first.
			distanceOption.selectedSpinnerIndex = 1;

			// Two sections with empty titles: the first holds type, specialty and preferred; the
			// second holds distance alone.
			var filterOptionSections = new List<ProviderFilterSection>() {
				new ProviderFilterSection(
					string.Empty,
					new List<BaseProviderFilterOption>() {
						typeOption,
						specialtyOption,
						preferredOption
					}),
				new ProviderFilterSection(
					string.Empty, 
					new List<BaseProviderFilterOption>() {
						distanceOption
					})
			}.AsEnumerable();
			return filterOptionSections;
		}

		public async Task<ServiceResponse<GlobalProviderTypeResponse>> 
					 GetGlobalProviderTypes(CancellationToken cToken)
		{
			// Anything thrown here becomes an error ServiceResponse instead of propagating to the
			// caller. That covers network failures, cancellation through cToken, whatever
			// EnsureGatewaySuccess throws, and deserialization.
			try {
				var httpClient = new HttpClient(new NativeMessageHandler());
				httpClient.DefaultRequestHeaders.Add("Accept", "application/json");

				string strategyUrl = "https://provider-directory.example/api/providers/v1_0/types";

				var response = await httpClient.GetAsync(strategyUrl, cToken).ConfigureAwait(false);

				// The status is recorded before the success check, so failing statuses are
				// reported to analytics too.
				ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), strategyUrl));
					
				await response.EnsureGatewaySuccess().ConfigureAwait(false);
				var resStr = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

				// With NullValueHandling.Ignore, JSON nulls leave the target properties at their
				// default values.
				var serializeProps = new JsonSerializerSettings {
					NullValueHandling = NullValueHandling.Ignore,
					Error = ((sender, args) => {
						return;
					})
				};

				return new ServiceResponse<GlobalProviderTypeResponse>(
					JsonConvert.DeserializeObject<GlobalProviderTypeResponse>(resStr, serializeProps));
			} catch (Exception exception) {
				return new ServiceResponse<GlobalProviderTypeResponse> (exception);
			}
		}

		/// <summary>
		/// Follows the same request, report, check and deserialize sequence as
		/// GetGlobalProviderTypes, against the specialties endpoint.
		/// </summary>
		public async Task<ServiceResponse<GlobalProviderSpecialtyResponse>> 
			 GetGlobalProviderSpecialties(CancellationToken cToken)
		{
			try {
				var httpClient = new HttpClient(new NativeMessageHandler());
				httpClient.DefaultRequestHeaders.Add("Accept", "application/json");

				string strategyUrl = "https://provider-directory.example/api/providers/v1_0/specialties";

				var response = await httpClient.GetAsync(strategyUrl, cToken).ConfigureAwait(false);

				ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), strategyUrl));

				await response.EnsureGatewaySuccess().ConfigureAwait(false);
				var resStr = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

				var serializeProps = new JsonSerializerSettings {
					NullValueHandling = NullValueHandling.Ignore,
					Error = ((sender, args) => {
						return;
					})
				};

				return new ServiceResponse<GlobalProviderSpecialtyResponse>(
					JsonConvert.DeserializeObject<GlobalProviderSpecialtyResponse>(resStr, serializeProps));
			} catch (Exception exception) {
				return new ServiceResponse<GlobalProviderSpecialtyResponse> (exception);
			}
		}

		/// <summary>
		/// Matches feature codes exactly and case-sensitively, so "people" returns false.
		/// </summary>
		public bool HasNameSearch(Feature searchFeature) {
			if (searchFeature.FeatureCode == "PEOPLE" || 
				searchFeature.FeatureCode == "PLACES" ||
				searchFeature.FeatureCode == "INTERNATIONAL_SEARCH")
				return true;
			return false;
		}
	}
}
