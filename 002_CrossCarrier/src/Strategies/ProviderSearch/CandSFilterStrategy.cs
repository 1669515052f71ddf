/*
 * Builds the filter controls shown over provider search results, picking a set of filters by
 * search node. Facility and provider nodes use the inherited filter helpers and fill their option
 * lists from the current results. The HCBS node instead fetches waiver and service lists from the
 * gateway through GetHCBSFilters and turns them into two spinners. Each handled node yields one
 * untitled section, any other node yields an empty sequence, and name search is reported as
 * unavailable.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using CrossCarrier.Services;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Model;
using CrossCarrier.Utilities;
using CrossCarrier.Localizations;
using System.Linq;
using CrossCarrier.Strategies.ProviderSearch;
using CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions;


namespace CrossCarrier.Strategies.ProviderSearch
{
	public class CandSFilterStrategy : BaseFilterStrategy, IFilterStrategy
	{
		public async Task<IEnumerable<ProviderFilterSection>> GetFilterSections(ProviderSearchNode searchType, IEnumerable<Model.ProviderSearch> currentSearchResults, CancellationToken cToken)
		{
            switch (searchType)
            {
                // Facility types are read from currentSearchResults, so the type filter offers
                // only the types present in the results already shown.
                case ProviderSearchNode.CNS_Facilities:
                    var facilityNameFilter = GetFacilityNameFilter();
                    var typeFilter = GetFacilityTypeFilter("Facility Type", "facilityTypeCode");
                    typeFilter.SetFilterOptions(ProviderSearchFilter.GetFacilityTypesListFromProviders(currentSearchResults));

                    return new List<ProviderFilterSection>
                    {
                        new ProviderFilterSection(string.Empty,new List<BaseProviderFilterOption> {facilityNameFilter, typeFilter}),
                    }.AsEnumerable();
                case ProviderSearchNode.CNS_Providers:
                case ProviderSearchNode.CNS_Providers_PCP:
                    var nameFilter = GetNameFilter();
                    var genderFilter = GetGenderSpinnerFilter();
                    var languageFilter = GetLanguageFilter();
                    var pcpFilter = GetPCPFilter();
                    // Presets the PCP spinner to its second entry; this only matters for
                    // CNS_Providers, because the PCP node drops this filter below.
                    pcpFilter.selectedSpinnerIndex = 1;
                    var acceptsnewPatientFilter = GetAcceptingNewPatientsSpinnerFilter();
                    var specialityFilter = GetSpecialtyFilter("Specialty", "specialityCode");
                    var qualityFilter = GetQualityDoctorFilter();
                    var groupFilter = GetGroupFilter();
                    var hospitalFilter = GetHospitalAffiliationFilter();

                    languageFilter.SetFilterOptions(ProviderSearchFilter.GetLanguagesListFromProviders(currentSearchResults));
                    specialityFilter.SetFilterOptions(ProviderSearchFilter.GetSpecialtyListFromProviders(currentSearchResults));

                    specialityFilter.isLocal = true;

                    // The order of the Add calls is the order of the filters inside the single
                    // section.
                    var filters = new List<BaseProviderFilterOption>();
                    {
                        filters.Add(nameFilter);
                        filters.Add(genderFilter);
                        filters.Add(languageFilter);
                        // For CNS_Providers_PCP the PCP filter is left out, so that node gets one
                        // filter fewer than CNS_Providers.
                        if (searchType != ProviderSearchNode.CNS_Providers_PCP)
                        {
                            filters.Add(pcpFilter);
                        }

                        filters.Add(acceptsnewPatientFilter);
                        filters.Add(specialityFilter);
                        filters.Add(qualityFilter);
                        filters.Add(groupFilter);
                        filters.Add(hospitalFilter);
                    }

                    var section = new ProviderFilterSection(string.Empty, filters);
                    return new List<ProviderFilterSection>
                    {
                        section
                    }.AsEnumerable();

                case ProviderSearchNode.CNS_HCBS:
                    // GetHCBSFilters catches its own exceptions and returns them inside the
                    // response, so a failed request reaches OnError here instead of throwing.
                    var hcbsFilterResponse = await GetHCBSFilters(cToken).ConfigureAwait(false);
                    var filterOptions = new List<BaseProviderFilterOption>();
                    // Both spinners are created before the response is examined, so they are
                    // always added to the section, with null options when the data is missing or
                    // the call failed.
                    SpinnerFilter waiverTypeOption = null, serviceOption = null;
                    waiverTypeOption = new SpinnerFilter(Localization.SharedLocalization.GetString("ProviderSearch_WaiverType"), "waiver", false);
                    serviceOption = new SpinnerFilter(Localization.SharedLocalization.GetString("ProviderSearch_HCBS"), "service", false);
                    hcbsFilterResponse.OnSuccess(obj =>
                    {
                        if (obj.waiverList != null)
                        {
                            var option = new List<string>();
                            option.Add(Localization.SharedLocalization.GetString("ProviderSearch_AllHCBSWaivers"));
                            option.AddRange(obj.waiverList);
                            waiverTypeOption.SetFilterOptions(option);

                            // The code list runs parallel to the option list: index 0 pairs the
                            // localized "all" label with an empty code, and each later entry uses
                            // the waiver string itself as its code. For example, waiverList
                            // ["A","B"] gives options ["All…","A","B"] and codes ["","A","B"].
                            var code = new List<string>();
                            code.Add("");
                            code.AddRange(obj.waiverList);
                            waiverTypeOption.filterCodes = code;

                        }
                        else
                        {
                            // When the list is absent, filterCodes is left unset and only the
                            // options are cleared.
                            waiverTypeOption.SetFilterOptions(null);
                        }

                        if (obj.serviceList != null)
                        {
                            var option = new List<string>();
                            option.Add(Localization.SharedLocalization.GetString("ProviderSearch_AllHCBSServices"));
                            option.AddRange(obj.serviceList);
                            serviceOption.SetFilterOptions(option);

                            // Same pairing as for waivers: an empty code under the "all services"
                            // label, followed by the service strings.
                            var code = new List<string>();
                            code.Add("");
                            code.AddRange(obj.serviceList);
                            serviceOption.filterCodes = code;
                        }
                        else
                        {
                            serviceOption.SetFilterOptions(null);
                        }
                    })
                    .OnError(ex =>
                    {
                        waiverTypeOption.SetFilterOptions(null);
                        serviceOption.SetFilterOptions(null);
                    });

                    // Waiver type comes before service in the section.
                    filterOptions.Add(waiverTypeOption);
                    filterOptions.Add(serviceOption);

                    var filterItemSection = new ProviderFilterSection(string.Empty, filterOptions);

                    return new List<ProviderFilterSection>
                {
                    filterItemSection
                }.AsEnumerable();

                default:
                    break;
            }

            // Reached by the default case for every node not handled above.
            return Enumerable.Empty<ProviderFilterSection>();
		}

		public async Task<ServiceResponse<HCBSSearchFilter>> GetHCBSFilters(CancellationToken cToken)
		{
            // A new HttpClient is made on every call and gets its security setup and API key
            // header before the request is sent.
            var client = new HttpClient();
            APIUtilities.CreateSecuredHttpClient(client);
            client.DefaultRequestHeaders.Add("apikey", EnvManager.Instance.ClientId());
            var prodcode = Model.Configuration.Configuration.SharedConfiguration.GetProductCode();

            // The product code is appended to the query without encoding. The gateway path is then
            // turned into a full URL by EnvManager.
            var requestUrl = URLConstants.GET_HCBS_SEARCH_FILTERS + "?prodcode=" + prodcode;

            var url = EnvManager.Instance.GetGatewayUrlForPath(requestUrl);
            try
            {
                var response = await client.GetAsync(url, cToken).ConfigureAwait(false);


                // The status is recorded before the success check, so failed responses are
                // reported to analytics as well.
                ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), url));
                // Any exception from here on, including cancellation through cToken, is caught
                // below and returned as an error response.
                await response.EnsureGatewaySuccess().ConfigureAwait(false);
                // NullValueHandling.Ignore skips JSON nulls, so waiverList or serviceList stay
                // unset when the body sends null, and GetFilterSections then takes its null
                // branches.
                return new ServiceResponse<HCBSSearchFilter>(JsonConvert.DeserializeObject<HCBSSearchFilter>(await response.Content.ReadAsStringAsync().ConfigureAwait(false),
                                new JsonSerializerSettings { Error = (sender, args) => { }, NullValueHandling = NullValueHandling.Ignore }));
            }
            catch (Exception ex)
            {
                return new ServiceResponse<HCBSSearchFilter>(ex);
            }

        }

		/// <summary>
		/// Always false, whatever feature is passed, so this strategy never offers name search.
		/// </summary>
		public bool HasNameSearch(Feature searchFeature)
		{
			return false;
		}

	}
}
