/*
 * Builds the filter sections for Dorlezo provider search from search metadata. That metadata is
 * fetched once per instance through the API client, using the configured user's session cookie.
 * GetFilterSections chooses, by search node, which metadata fields to show and passes each one to
 * GetSpinnerOption. GetSpinnerOption narrows the field's sets by search type and an optional
 * category, then turns the one remaining set into a spinner whose first entry is a no-preference
 * choice with an empty code. HasNameSearch is separate and depends only on the feature code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Services.Dorlezo.Api;
using CrossCarrier.Services.Dorlezo.Api.Responses;
using CrossCarrier.Utilities;
using System.Threading;

namespace CrossCarrier.Strategies.ProviderSearch
{
    public class DorlezoFilterStrategy : IFilterStrategy
    {
        private readonly IDorlezoProviderSearchApiClient _searchClient;
        /// <summary>
        /// Stays null until the first successful metadata fetch, then is reused for the life of the
        /// instance.
        /// </summary>
        private DorlezoProviderSearchMetaResponse _cachedSearchMeta;
        private readonly DorlezoConfigurationUser _user;
        /// <summary>
        /// Label placed at index 0 of every spinner, paired with an empty code.
        /// </summary>
        private readonly string _defaultOption;

        /// <summary>
        /// Picks the metadata constraint value: People maps to "P" and Facility to "F" in
        /// GetSpinnerOption.
        /// </summary>
        private enum SearchType
        {
            People,
            Facility
        }

        /// <summary>
        /// The cast throws InvalidCastException if the shared configuration user is not a
        /// DorlezoConfigurationUser, so this strategy can only be built under that configuration.
        /// </summary>
        public DorlezoFilterStrategy(IDorlezoProviderSearchApiClient searchClient)
        {
            _searchClient = searchClient;
            _user = (DorlezoConfigurationUser)Configuration.SharedConfiguration.User;
            _defaultOption = "No Preference";
        }

        /// <summary>
        /// If the fetch throws, the assignment never runs and the cache stays null, so the next
        /// call tries again; a null response is also fetched again next time.
        /// </summary>
        private async Task<DorlezoProviderSearchMetaResponse> GetSearchMeta()
        {
            return  _cachedSearchMeta = _cachedSearchMeta ?? await _searchClient.GetSearchMeta(_user.SessionCookie).ConfigureAwait(false);
        }


        public async Task<IEnumerable<ProviderFilterSection>> GetFilterSections(ProviderSearchNode searchType, IEnumerable<CrossCarrier.Model.ProviderSearch> currentSearchResults, CancellationToken cToken)
        {
            DorlezoProviderSearchMetaResponse meta = await GetSearchMeta().ConfigureAwait(false);

            var options = new List<ProviderFilterSection>();
            
            // People nodes pass their node name as the category and add a gender spinner with no
            // category. Hospital and Places_Clinics use the Facility type with the categories
            // "HOSP" and "ANC" and get no gender spinner.
            switch (searchType)
            {
                case ProviderSearchNode.Primary_Care_Physicians:
                    options.Add(new ProviderFilterSection(string.Empty, new List<BaseProviderFilterOption>
                    {
                        GetSpinnerOption(meta, "specialty", "Specialty", SearchType.People, "PCP"),
                        GetSpinnerOption(meta, "network", "Network", SearchType.People, "PCP"),
                        GetSpinnerOption(meta, "gender", "Gender", SearchType.People)
                    }));
                    break;
                case ProviderSearchNode.Dentist:
                    options.Add(new ProviderFilterSection(string.Empty, new List<BaseProviderFilterOption>
                    {
                        GetSpinnerOption(meta, "specialty", "Specialty", SearchType.People, "Dentist"),
                        GetSpinnerOption(meta, "network", "Network", SearchType.People, "Dentist"),
                        GetSpinnerOption(meta, "gender", "Gender", SearchType.People)
                    }));
                    break;
                case ProviderSearchNode.Specialist:
                    options.Add(new ProviderFilterSection(string.Empty, new List<BaseProviderFilterOption>
                    {
                        GetSpinnerOption(meta, "specialty", "Specialty", SearchType.People, "Specialist"),
                        GetSpinnerOption(meta, "network", "Network", SearchType.People, "Specialist"),
                        GetSpinnerOption(meta, "gender", "Gender", SearchType.People)
                    }));
                    break;
                case ProviderSearchNode.Hospital:
                    options.Add(new ProviderFilterSection(string.Empty, new List<BaseProviderFilterOption>
                    {
                        GetSpinnerOption(meta, "specialty", "Specialty", SearchType.Facility, "HOSP"),
                        GetSpinnerOption(meta, "network", "Network", SearchType.Facility, "HOSP"),
                    }));
                    break;
                case ProviderSearchNode.Places_Clinics:
                    options.Add(new ProviderFilterSection(string.Empty, new List<BaseProviderFilterOption>
                    {
                        GetSpinnerOption(meta, "specialty", "Specialty", SearchType.Facility, "ANC"),
                        GetSpinnerOption(meta, "network", "Network", SearchType.Facility, "ANC")
                    }));
                    break;
            }

            // Nodes not listed in the switch produce an empty section list, not an error.
            return options;
        }

        /// <summary>
        /// For example, "network" for PCP keeps only sets that have a SearchType constraint equal
        /// to "P" and a doctorType constraint equal to "PCP"; all matching ignores case.
        /// </summary>
        private BaseProviderFilterOption GetSpinnerOption(DorlezoProviderSearchMetaResponse meta, string apiFieldName, string filterOptionName, SearchType searchType, string category = null)
        {
            // Single throws unless exactly one metadata field has this name, so missing or
            // duplicate fields stop the whole section build.
            var field = meta.Fields.Single(f => f.Name.Equals(apiFieldName, StringComparison.OrdinalIgnoreCase));

            string searchTypeValue = searchType == SearchType.People ? "P" : "F";

            var sets = field.Sets.Where(s => s.Contrains.Any(c => 
                string.Equals(c.Name, "SearchType", StringComparison.OrdinalIgnoreCase) && 
                string.Equals(c.Value, searchTypeValue, StringComparison.OrdinalIgnoreCase)));

            if (!string.IsNullOrEmpty(category))
            {
                // The category is checked against a different constraint type for each search
                // type: doctorType for people and providerType for facilities.
                string contrainType = searchType == SearchType.People ? "doctorType" : "providerType";

                sets = sets.Where(s => s.Contrains.Any(c =>
                        string.Equals(c.Type, contrainType, StringComparison.OrdinalIgnoreCase) &&
                        string.Equals(c.Value, category, StringComparison.OrdinalIgnoreCase)));
            }
            
            // Exactly one set must remain after filtering, or Single throws; with no category,
            // this means the search type alone must identify one set.
            var set = sets.Single();

            var options = set.Options.Select(o => o.Description.ToTitleCase()).ToList();
            var codes = set.Options.Select(o => o.Code).ToList();

            // Inserting at index 0 in both lists keeps them aligned. For set options with codes
            // "1" and "2", the result is options ["No Preference", desc1, desc2] and codes ["",
            // "1", "2"], so the entry at index i maps to the code at index i.
            options.Insert(0, _defaultOption);
            codes.Insert(0, string.Empty);

            // The API field name becomes the filter key, so the chosen code is tied to the same
            // field name the metadata used.
            var filter = new ProviderSearchFilterOptions.SpinnerFilter(filterOptionName, apiFieldName, false);
            filter.SetFilterOptions(options);
            filter.filterCodes = codes;
            
            return filter;
        }

        /// <summary>
        /// The comparison is exact and case-sensitive; only the feature codes "PEOPLE" and "PLACES"
        /// return true.
        /// </summary>
        public bool HasNameSearch(Feature searchFeature)
        {
            return (searchFeature.FeatureCode == "PEOPLE" ||
                searchFeature.FeatureCode == "PLACES");
        }
    }
}
