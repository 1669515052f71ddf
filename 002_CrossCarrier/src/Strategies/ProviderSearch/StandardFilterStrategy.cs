/*
 * Builds the lists of filter sections shown on a provider search screen, picking a layout by the
 * kind of search (people, vision, dental, behavioral or other program search, pharmacy). Most
 * sections are shaped by the current search results: a filter is added only when the results carry
 * the matching data, and specialty and language choices are read from those results. The
 * behavioral and program layouts instead fetch their choice lists from a gateway endpoint through
 * GetIXMELIAFilters, which turns any failure into an error response rather than throwing. The
 * lists and filter objects in the returned sections are the same ones the response callbacks fill
 * in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Services;
using CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions;
using CrossCarrier.Utilities;
using ModernHttpClient;
using Newtonsoft.Json;

namespace CrossCarrier.Strategies.ProviderSearch
{
	public class StandardFilterStrategy : BaseFilterStrategy, IFilterStrategy
	{
		/// <summary>
		/// Tests the kinds of search in a fixed order, so a search that is both a people search and
		/// a vision, dental or Ixmelia search falls to the later branch. Any search type matching
		/// none of the branches yields an empty sequence.
		/// </summary>
		public async Task<IEnumerable<ProviderFilterSection>> GetFilterSections(ProviderSearchNode searchType,
			IEnumerable<Model.ProviderSearch> currentSearchResults, CancellationToken cToken)
		{
			if (searchType.IsPeopleSearch() && !searchType.IsVisionSearch() && !searchType.IsDentalSearch()
			                                && !searchType.IsIxmeliaSearch())
			{
				List<ProviderFilterSection> list = new List<ProviderFilterSection>();
				// The select-all section has an empty title, and this branch always returns it
				// together with the gender section, even when there are no results yet.
				list.Add(new ProviderFilterSection("", new List<BaseProviderFilterOption>(){GetSelectAllFilter()}));
				list.Add(new ProviderFilterSection(Localization.SharedLocalization.GetString("ProviderSearch_Gender"), GetGenderFilters()));
				// With no results there is nothing to read accepting-new-patients or specialty
				// data from, so only the two fixed sections are returned.
				if (currentSearchResults == null)
				{
					return list;
				}
				if (currentSearchResults.ToList().CheckIfProvidersHaveAcceptingNewPatients())
				{
					list.Add(new ProviderFilterSection("", new List<BaseProviderFilterOption>(){GetAcceptingNewPatientsFilter()}));
				}
				// Sets flag to true only if the sequence yields at least one element, the same as
				// calling Any(), so an empty result set gets no specialty section.
				bool flag = false;
				using (IEnumerator<Model.ProviderSearch> enumerator = currentSearchResults.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						Model.ProviderSearch providerSearch = enumerator.Current;
						flag = true;
						break;
					}
				}
				if (flag)
				{
					list.Add(new ProviderFilterSection(Localization.SharedLocalization.GetString("ProviderSearch_Specialty"), currentSearchResults.GetUniqueSpecialtiesListFromProviderSearchResults()));
				}
				var list2 = list;
				return list2;
			}
			if (searchType.IsVisionSearch())
			{
				// Unlike the people branch, vision returns an empty list rather than fixed
				// sections when results are null.
				List<ProviderFilterSection> list3 = new List<ProviderFilterSection>();
				if (currentSearchResults == null)
				{
					return list3;
				}
				// Only the IDV_Providers node gets a specialty section, and gender is offered only
				// when the results carry a gender field; every vision search gets the language
				// section.
				if (ProviderSearchNode.IDV_Providers == searchType)
				{
					List<BaseProviderFilterOption> list4 = GetVisionSpecialtyFilter();
					list3.Add(new ProviderFilterSection(Localization.SharedLocalization.GetString("ProviderSearch_Specialty"),
						list4));
					if (currentSearchResults.ToList().CheckIfProvidersHaveGenderField())
					{
						list3.Add(new ProviderFilterSection(Localization.SharedLocalization.GetString("ProviderSearch_Gender"), GetGenderFilters()));
					}
				}
				BaseProviderFilterOption languageFilter = GetLanguageFilter();
				// The language choices come from the languages present in the current results, so
				// the filter only lists values that can match something.
				languageFilter.SetFilterOptions(ProviderSearchFilter.GetLanguagesListFromProviders(currentSearchResults));
				list3.Add(new ProviderFilterSection("", new List<BaseProviderFilterOption>(){languageFilter}));
				var list2 = list3;
				return list2;
			}
			if (searchType.IsDentalSearch())
			{
				List<ProviderFilterSection> list5 = new List<ProviderFilterSection>();
				if (currentSearchResults == null)
				{
					return list5;
				}
				// Dental specialty choices are taken from the results and then turned into filter
				// options, so they change with each result set.
				List<string> dentalSpecialtyFilterOptions =
					ProviderSearchUtilities.GetDentalSpecialtyFilterOptions(currentSearchResults);
				List<BaseProviderFilterOption> dentalSpecialtyFilter = GetDentalSpecialtyFilter(dentalSpecialtyFilterOptions);
				list5.Add(new ProviderFilterSection(Localization.SharedLocalization.GetString("ProviderSearch_Specialty"), dentalSpecialtyFilter));
				BaseProviderFilterOption languageFilter2 = GetLanguageFilter();
				languageFilter2.SetFilterOptions(ProviderSearchFilter.GetLanguagesListFromProviders(currentSearchResults));
				list5.Add(new ProviderFilterSection("", new List<BaseProviderFilterOption>(){languageFilter2}));
				// Each optional checkbox section appears only when the results carry that
				// attribute; each check builds a fresh list from the results.
				if (currentSearchResults.ToList().CheckIfProvidersHaveAcceptingNewPatients())
				{
					list5.Add(new ProviderFilterSection("", new List<BaseProviderFilterOption>(){GetAcceptingNewPatientsFilter()}));
				}
				if (currentSearchResults.ToList().CheckIfProvidersHaveHandicapAccessible())
				{
					list5.Add(new ProviderFilterSection("", new List<BaseProviderFilterOption>(){GetHandicapAccessibleFilter()}));
				}
				if (currentSearchResults.ToList().CheckIfProvidersHaveWeekendHours())
				{
					list5.Add(new ProviderFilterSection("", new List<BaseProviderFilterOption>(){GetWeekendHoursFilter()}));
				}
				var list2 = list5;
				return list2;
			}
			if (searchType.IsIxmeliaSearch())
			{
				if (searchType == ProviderSearchNode.Behavioral_Practitioners)
				{
					BaseProviderFilterOption counselorTypeFilter = null;
					List<BaseProviderFilterOption> areasOfExpertiseFilterOptions;
					// Dorlezo users get only select-all and gender, and no request is made to the
					// gateway.
					if (Model.Configuration.Configuration.SharedConfiguration.IsAnyDorlezoUser())
					{
						var dorlezoSections = new List<ProviderFilterSection>
						{
							new ProviderFilterSection("", new List<BaseProviderFilterOption>() {GetSelectAllFilter()}),
							new ProviderFilterSection(Localization.SharedLocalization.GetString("ProviderSearch_Gender"), GetGenderFilters())
						}.AsEnumerable();
						return dorlezoSections;
					}
					// A failed fetch does not throw here, because GetIXMELIAFilters catches its
					// own exceptions and returns them wrapped in the response.
					ServiceResponse<IXMELIASearchFilter> filterData = await GetIXMELIAFilters(cToken).ConfigureAwait(false);
					// Created before the callbacks run, so the section added below refers to this
					// same object whatever the response holds.
					counselorTypeFilter = GetSpecialtyFilter("Counselor Type", "counselorType");
					filterData.OnSuccess(delegate(IXMELIASearchFilter filters)
					{
						if (filters.clinicianTypeList != null)
						{
							// Descriptions and codes both start with one leading entry ("All
							// Counselors" and an empty code), so index i of one list matches index
							// i of the other. For example, two clinician types give three
							// descriptions and three codes, with index 0 meaning no counselor type
							// filter.
							List<string> descriptions = new List<string>(){"All Counselors"};
							descriptions.AddRange(filters.clinicianTypeList.Select((IXMELIACodeDescription arg) => arg.description).ToList());
							counselorTypeFilter.SetFilterOptions(descriptions);
							List<string> codes = new List<string>(){""};
							codes.AddRange(filters.clinicianTypeList.Select((IXMELIACodeDescription arg) => arg.code).ToList());
							counselorTypeFilter.filterCodes = codes;
							// Marks these choices as coming from the server rather than from the
							// local results.
							counselorTypeFilter.isLocal = false;
						}
						else
						{
							// A missing clinician list and a failed request both end with null
							// options on the counselor type filter.
							counselorTypeFilter.SetFilterOptions(null);
						}
					}).OnError(delegate(Exception obj)
					{
						counselorTypeFilter.SetFilterOptions(null);
					});
					// Filled only on success with a non-null expertise list; otherwise the Area of
					// Expertise section is returned with an empty option list.
					areasOfExpertiseFilterOptions = new List<BaseProviderFilterOption>();
					filterData.OnSuccess(delegate(IXMELIASearchFilter filters)
					{
						if (filters.expertiseList != null)
						{
							foreach (IXMELIACodeDescription expertiseItem in filters.expertiseList)
							{
								// Each expertise becomes a checkbox under the "expertises" key,
								// with the server code as its value.
								BaseProviderFilterOption baseProviderFilterOption = new CheckboxFilter(expertiseItem.description, "expertises", expertiseItem.code);
								areasOfExpertiseFilterOptions.Add(baseProviderFilterOption);
							}
						}
					});
					var list2 = new List<ProviderFilterSection>
					{
						new ProviderFilterSection("", new List<BaseProviderFilterOption>() {GetSelectAllFilter()}),
						new ProviderFilterSection(Localization.SharedLocalization.GetString("ProviderSearch_Gender"), GetGenderFilters()),
						new ProviderFilterSection("", new List<BaseProviderFilterOption>(){counselorTypeFilter}),
						new ProviderFilterSection(Localization.SharedLocalization.GetString("ProviderSearch_AreaOfExpertise"), areasOfExpertiseFilterOptions)
					}.AsEnumerable();
					return list2;
				}
				List<BaseProviderFilterOption> programFilterOptions;
				BaseProviderFilterOption specialtyOption;
				// Non-behavioral Ixmelia searches always make the request, with no Dorlezo
				// shortcut, and have no gender section.
				ServiceResponse<IXMELIASearchFilter> filterData2 =  await GetIXMELIAFilters(cToken).ConfigureAwait(false);
				programFilterOptions = new List<BaseProviderFilterOption>();
				filterData2.OnSuccess(delegate(IXMELIASearchFilter filterData)
				{
					if (filterData.programList != null)
					{
						foreach (IXMELIACodeDescription programItem in filterData.programList)
						{
							BaseProviderFilterOption baseProviderFilterOption = new CheckboxFilter(programItem.description, "programs", programItem.code);
							programFilterOptions.Add(baseProviderFilterOption);
						}
					}
				});
				specialtyOption = GetSpecialtyFilter("Specialty", "specialty");
				filterData2.OnSuccess(delegate(IXMELIASearchFilter filterData)
				{
					if (filterData.specialtyList != null)
					{
						// Same pattern as the counselor type: "All Specialties" pairs with an
						// empty code at index 0, keeping descriptions and codes aligned.
						List<string> descriptions = new List<string>(){"All Specialties"};
						descriptions.AddRange(filterData.specialtyList.Select((IXMELIACodeDescription arg) => arg.description).ToList());
						specialtyOption.SetFilterOptions(descriptions);
						List<string> codes = new List<string>(){""};
						codes.AddRange(filterData.specialtyList.Select((IXMELIACodeDescription arg) => arg.code).ToList());
						specialtyOption.filterCodes = codes;
						specialtyOption.isLocal = false;
					}
					else
					{
						specialtyOption.SetFilterOptions(null);
					}
				}).OnError(delegate(Exception obj)
				{
					specialtyOption.SetFilterOptions(null);
				});
				var list3 = new List<ProviderFilterSection>
				{
					new ProviderFilterSection("", new List<BaseProviderFilterOption>() {GetSelectAllFilter()}),
					new ProviderFilterSection("", new List<BaseProviderFilterOption>(){specialtyOption}),
					new ProviderFilterSection(Localization.SharedLocalization.GetString("ProviderSearch_Programs"), programFilterOptions)
				}.AsEnumerable();
				return list3;
				
			}
			else
			{
				// Pharmacy filters do not depend on the search results; the set shown depends only
				// on the user's configuration.
				if (searchType == ProviderSearchNode.Pharmacy)
				{
					// Each checkbox sends the string "true" under its own key when it is checked.
					CheckboxFilter checkboxFilter = new CheckboxFilter(
						Localization.SharedLocalization.GetString("ProviderSearch_InNetwork"), "inNetworkOnly", "true");
					CheckboxFilter retailPharmacy = new CheckboxFilter(
						Localization.SharedLocalization.GetString("ProviderSearch_NinetyDayRetailWithDash"), "ninetyDayServiceOnly", "true");
					CheckboxFilter twentyFourHourPharmacy = new CheckboxFilter(
						Localization.SharedLocalization.GetString("ProviderSearch_24HourPharmacy"), "twentyFourHourOnly", "true");
					CheckboxFilter clinicInPharmacy = new CheckboxFilter(
						Localization.SharedLocalization.GetString("ProviderSearch_ClinicCareAdvantage"), "inclConvenienceCareClinic", "true");
					// GE users are checked first and get the 90-day retail, 24-hour and clinic
					// filters, without the in-network filter.
					if (Configuration.SharedConfiguration.IsGEUser())
					{
						var list2 = new List<ProviderFilterSection>
						{
							new ProviderFilterSection("", new List<BaseProviderFilterOption>() {GetSelectAllFilter()}),
							new ProviderFilterSection(Localization.SharedLocalization.GetString("ProviderSearch_PharmacyType"), new List<BaseProviderFilterOption>() {retailPharmacy, twentyFourHourPharmacy, clinicInPharmacy})
						}.AsEnumerable();
						return list2;
					}
					// Legacy Catamaran users get the in-network and 24-hour filters only.
					if (Configuration.SharedConfiguration.User.IsLegacyCatamaran())
					{
						var list2 = new List<ProviderFilterSection>
						{
							new ProviderFilterSection("", new List<BaseProviderFilterOption>() {GetSelectAllFilter()}),
							new ProviderFilterSection(Localization.SharedLocalization.GetString("ProviderSearch_PharmacyType"), new List<BaseProviderFilterOption>() {checkboxFilter, twentyFourHourPharmacy})
						}.AsEnumerable();
						return list2;
					}
					// All other users get the in-network, 90-day retail and 24-hour filters.
					var list4 = new List<ProviderFilterSection>
					{
						new ProviderFilterSection("", new List<BaseProviderFilterOption>() {GetSelectAllFilter()}),
						new ProviderFilterSection(Localization.SharedLocalization.GetString("ProviderSearch_PharmacyType"), new List<BaseProviderFilterOption>() {checkboxFilter, retailPharmacy, twentyFourHourPharmacy})
					}.AsEnumerable();
					return list4;
				}
				IEnumerable<ProviderFilterSection> list5 = Enumerable.Empty<ProviderFilterSection>();
				return list5;
			}
		}

		/// <summary>
		/// Sends a GET to the gateway URL for the search criteria path and deserializes the body
		/// into IXMELIASearchFilter. Any exception along the way, including cancellation through
		/// cToken or a failed success check, is caught and returned as an error ServiceResponse, so
		/// callers branch on OnSuccess or OnError instead of using try and catch.
		/// </summary>
		public async Task<ServiceResponse<IXMELIASearchFilter>> GetIXMELIAFilters (CancellationToken cToken)
		{
			ServiceResponse<IXMELIASearchFilter> result;
			try
			{
				using (HttpClient client = new HttpClient(new NativeMessageHandler()))
				{
					// Sets up the client for secured calls before the request is made; the client
					// and handler are disposed when the using block ends.
					APIUtilities.CreateSecuredHttpClient(client);
					string urlPath = URLConstants.POST_IXMELIA_SEARCH_CRITERIA;
					urlPath = EnvManager.Instance.GetGatewayUrlForPath(urlPath);
					HttpResponseMessage response = await client.GetAsync(urlPath, cToken).ConfigureAwait(false);
					// The status is recorded before the success check, so failed calls are
					// reported to analytics as well.
					ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), urlPath));
					await response.EnsureGatewaySuccess().ConfigureAwait(false);
					string content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
					// With NullValueHandling.Ignore, JSON nulls leave the target properties at
					// their defaults, which is why the lists are null-checked in the callbacks
					// above.
					ServiceResponse<IXMELIASearchFilter> serviceResponse = new ServiceResponse<IXMELIASearchFilter>(JsonConvert.DeserializeObject<IXMELIASearchFilter>(content, new JsonSerializerSettings
					{
						Error = delegate(object sender, Newtonsoft.Json.Serialization.ErrorEventArgs args)
						{
							// Suppressing json errors warning to app team.
						},
						NullValueHandling = NullValueHandling.Ignore
					}));
					result = serviceResponse;
				}
			}
			catch (Exception exception)
			{
				ServiceResponse<IXMELIASearchFilter> serviceResponse = new ServiceResponse<IXMELIASearchFilter>(exception);
				result = serviceResponse;
			}
			return result;
		}
		public bool HasNameSearch(Feature searchFeature)
		{
			// The comparison is exact and case-sensitive, so only the codes "PEOPLE" and "PLACES"
			// support a name search.
			return searchFeature.FeatureCode == "PEOPLE" || searchFeature.FeatureCode == "PLACES";
		}
	}
}
