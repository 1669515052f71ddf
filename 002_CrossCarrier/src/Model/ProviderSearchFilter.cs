/*
 * Holds the user's filter sections for a provider search and turns them into results in two ways:
 * ConstructFilterQuery builds a query string from options that are not local, and
 * FilterProvidersLocally runs the local options over an already fetched list. Other methods add a
 * name-search section, set particular checkbox options by their localized title, and report
 * selection state. Most instance methods iterate providerFilterSections with no null check, so it
 * must be set first; only ConstructFilterQuery, FilterProvidersLocally, IsMilesSelected and
 * SetSearchByNameQuery handle null. The static helpers filter providers by first-location fields
 * or collect value lists from providers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using CrossCarrier.Strategies.ProviderSearch;
using CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions;

namespace CrossCarrier.Model
{
    public class ProviderSearchFilter 
    {
        public ProviderSearchFilter ()
        {  }

        public List<ProviderFilterSection> providerFilterSections;

        /// <summary>
        /// Builds a string of pairs that each start with "&amp;", in section order, and returns an
        /// empty string when there are no sections.
        /// </summary>
        public String ConstructFilterQuery()
        {
            var query = "";

            if (providerFilterSections != null) {
                foreach (var section in providerFilterSections) {
                    var filterOptions = section.filterOptions;
                    
                    // Checkbox sections group options by filter key: each distinct non-empty key
                    // with at least one checked option writes one pair whose value lists the
                    // checked codes with commas, so key "k" with checked codes "a" and "b" gives
                    // "&k=a,b"; isLocal and unavailable are not consulted in this branch.
                    if (section.IsAllOptionsCheckBoxes()) {
                        
                        List<String> allKeys = filterOptions.Select (arg => arg.GetFilterKey ()).Distinct ().ToList ();
                        foreach (var key in allKeys) {
                            
                            if (!String.IsNullOrEmpty (key)) {
                                var selectedOptions = filterOptions.Where (arg1 => arg1.GetFilterKey () == key && arg1.isChecked == true).ToList ();
                                
                                if (selectedOptions.Count > 0) {
                                    query += "&" + key + "=";
                                    foreach (var selectedOption in selectedOptions)
                                    {
                                        query += !String.IsNullOrEmpty(selectedOption.GetFilterCode()) ? selectedOption.GetFilterCode() + "," : "";
                                    }
                                    // Removes the trailing comma left by the loop; trimming the
                                    // whole query leaves its front alone because it begins with
                                    // "&". If every checked code is empty, the pair stays as
                                    // "&k=".
                                    query = query.Trim(',');   
                                }
                            }
                        }
                    }
                    else {
                        // Other sections write one pair per option that is not local, is
                        // available, and has both a key and a code; checked state is not consulted
                        // here.
                        foreach (var filterOption in filterOptions) {
                            if (!filterOption.isLocal && !filterOption.unavailable && !String.IsNullOrEmpty (filterOption.GetFilterKey ()) && !String.IsNullOrEmpty (filterOption.GetFilterCode ())) {
                                query += "&" + filterOption.GetFilterKey () + "=" + filterOption.GetFilterCode ();
                            }
                        }
                    }
                }
            }

            return query;
        }

        /// <summary>
        /// Flattens every section's options into one list in section order; a null section list
        /// gives an empty result.
        /// </summary>
        public static List<BaseProviderFilterOption> MapFilterSectionsToOptions(List<ProviderFilterSection> sections)
        {
            var options = new List<BaseProviderFilterOption>();
            if (sections != null)
            {
                foreach (var section in sections)
                {
                    foreach (BaseProviderFilterOption option in section.filterOptions)
                    {
                        options.Add(option);
                    }
                }
            }
            return options;
        }

        /// <summary>
        /// Applies local options to a new list copied from the input, so the caller's list object
        /// is not modified; sections run one after another, each starting from the previous
        /// section's result.
        /// </summary>
        public List<ProviderSearch> FilterProvidersLocally(List<ProviderSearch> providers)
        {
            var currentFilteredProviders = new List<ProviderSearch>(providers);

            if (providerFilterSections != null) {
                foreach (var section in providerFilterSections)
                {
                    var filterOptions = section.filterOptions;
            

                    // A section with every checkbox checked, or every checkbox unchecked, leaves
                    // the list unchanged; sections with zero or one option, or with any
                    // non-checkbox option, never take this skip.
                    if (!section.CheckIfAllOptionsSelected () && !section.CheckIfAllOptionsUnSelected ()) {
						// Multi-option checkbox sections combine their options as a union. Each
						// checked, local, available option filters the same pre-section list and
						// the results are concatenated. For example, from [A,B,C] one checked
						// option keeps [A], another keeps [A,C] and a third is unchecked, so
						// [A,A,C] becomes [A,C] after Distinct.
						if (section.IsAllOptionsCheckBoxes() && !section.ContainsOneOption()) {
                            
                            var intermediateProvidersBeforeCheckboxFiltering = new List<ProviderSearch>(currentFilteredProviders);
                            var intermediateProvidersAfterCheckboxFiltering = new List<ProviderSearch>();
                            
                            // An empty section reaches this branch, because it counts as all
                            // checkboxes and is not a single option; this guard leaves the list
                            // unchanged for it.
                            if (filterOptions.Count !=  0) {
                                foreach (var filterOption in filterOptions) {
                                    if (filterOption.isLocal && !filterOption.unavailable && filterOption.isChecked ) {
                                        intermediateProvidersAfterCheckboxFiltering.AddRange(filterOption.FilterProviders(intermediateProvidersBeforeCheckboxFiltering));
                                    }
                                    else if (!filterOption.isLocal) {
                                        intermediateProvidersAfterCheckboxFiltering.AddRange (intermediateProvidersBeforeCheckboxFiltering.Distinct ().ToList ());
                                    }
                                }
                                // If no option added anything, for example when every checked
                                // local option is unavailable, the list becomes empty.
                                currentFilteredProviders = intermediateProvidersAfterCheckboxFiltering.Distinct().ToList();
                            }
                        }
                        else {
                            // Other sections, including single-option ones, chain their local,
                            // available options as an intersection: each option's filter runs on
                            // the output of the previous one, and isChecked is not consulted here.
                            foreach (var filterOption in filterOptions) {
                                if (filterOption.isLocal && !filterOption.unavailable) {
                                   currentFilteredProviders = filterOption.FilterProviders(currentFilteredProviders);
                                }
                            }
						}
					} 
                }
            }
			
            return currentFilteredProviders;
        }

        /// <summary>
        /// Outside the international search, a comma means last name then first name, so "Last,
        /// First" gives first name "First" and last name "Last". Without a comma, a space means
        /// first name then last name, so "First Last" gives the same result. Parts after the second
        /// are dropped. Otherwise, and always for the international search, the whole text becomes
        /// the last name.
        /// </summary>
        public void SetSearchByNameQuery(string searchText, ProviderSearchNode screenType)
        {
            var filterOptions = new List<BaseProviderFilterOption>();
            BaseProviderFilterOption filter = null;
            var searchName = searchText;

            if (screenType != ProviderSearchNode.InternationalSearch)
            {
                var packedName = searchText.Split(',');

                if (packedName.Length > 1)
                {
                    var firstNameFilter = new TextInputFilter("First Name", packedName[1].Trim(), "firstname", false) as BaseProviderFilterOption;
                    firstNameFilter.inputText = packedName[1].Trim();
                    filterOptions.Add(firstNameFilter);
                    searchName = packedName[0].Trim();
                }
                else if (searchText.Split(' ').Length > 1)
                {
                    var unpackedName = searchText.Split(' ');
                    var firstNameFilter = new TextInputFilter("First Name", unpackedName[0].Trim(), "firstname", false) as BaseProviderFilterOption;
                    firstNameFilter.inputText = unpackedName[0].Trim();
                    filterOptions.Add(firstNameFilter);
                    searchName = unpackedName[1].Trim();
                }
            }

            filter = new TextInputFilter("Last Name", searchName, "lastname", false) as BaseProviderFilterOption;
            filter.inputText = searchName;
            filterOptions.Add(filter);

            var newSection = new List<ProviderFilterSection>();
            var section = new ProviderFilterSection("", filterOptions);
            newSection.Add(section);

            // Each call appends a new untitled section, so name sections from earlier calls remain
            // in the list.
            if (providerFilterSections == null)
            {
                providerFilterSections = newSection;
            }
            else {
                providerFilterSections.AddRange(newSection);  
            }
        }

		/// <summary>
		/// Checks every checkbox option whose title matches the localized
		/// "ProviderSearch_InNetwork" string, ignoring case; other options keep their state and
		/// nothing is unchecked.
		/// </summary>
		public void SetInNetworkTrue(){


            foreach (var providerFilterSection in providerFilterSections)
            {
                foreach (var option in providerFilterSection.filterOptions)
                {
                    if (option is CheckboxFilter && String.Equals(option.GetOptionTitle(), CrossCarrier.Localizations.Localization.SharedLocalization.GetString("ProviderSearch_InNetwork"), StringComparison.OrdinalIgnoreCase))
					{
						option.isChecked = true;
					}
				}
			}

		}

        /// <summary>
        /// Makes the option whose title matches the localized "ProviderSearch_ClinicCareAdvantage"
        /// string checked and enabled. Every other option in every section, of any type, is
        /// unchecked and disabled.
        /// </summary>
        public void SetCCAFilterOn()
        {
            foreach (var providerFilterSection in providerFilterSections)
            {
                foreach (var option in providerFilterSection.filterOptions)
                {
                    if (option is CheckboxFilter && String.Equals(option.GetOptionTitle(), CrossCarrier.Localizations.Localization.SharedLocalization.GetString("ProviderSearch_ClinicCareAdvantage"), StringComparison.OrdinalIgnoreCase))
                    {
                        option.isChecked = true;
                        option.isEnabled = true;
                    }
                    else {
                        option.isChecked = false;
                        option.isEnabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true as soon as any checkbox option with that same localized title is checked.
        /// </summary>
        public bool IsCCAFilterOn()
        {
            foreach (var providerFilterSection in providerFilterSections)
            {
                foreach (var option in providerFilterSection.filterOptions)
                {
                    if (option is CheckboxFilter && String.Equals(option.GetOptionTitle(), CrossCarrier.Localizations.Localization.SharedLocalization.GetString("ProviderSearch_ClinicCareAdvantage"), StringComparison.OrdinalIgnoreCase) &&  option.isChecked )
                    {
                        return true;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Reports a reload when the reloadFilter flag is set, when any section has no options, or
        /// when any spinner option is marked unavailable; the flag is tested first, so the section
        /// list is only read when the flag is false.
        /// </summary>
        public bool CheckIfReloadFilter()
        {
            if (this.reloadFilter == true)
            {
                return true;
            }

            foreach (var section in providerFilterSections) {

                var options = section.filterOptions;

                if (options.Count == 0)
                {
                    return true;
                }

                foreach (var option in options) {
                    
                    if (option is SpinnerFilter && option.unavailable)
                    {
                        return true;
                    }

                }

            }
          
            return false;
        }

        /// <summary>
        /// Public flag read only by CheckIfReloadFilter here; nothing in this class resets it.
        /// </summary>
        public bool reloadFilter = false;

        /// <summary>
        /// Keeps providers whose providerInfo.preferred equals "true" in any case; a missing
        /// providerInfo or preferred value excludes the provider.
        /// </summary>
        public static List <ProviderSearch> FilterProvidersByPreferred (List<ProviderSearch> providers)
        {
			var filteredProviders = new List<ProviderSearch> ();
			foreach (var provider in providers) {
                if (provider.providerInfo != null && provider.providerInfo.preferred != null &&
                    provider.providerInfo.preferred.ToLower() == "true") {
					filteredProviders.Add (provider);
				}
			}
			return filteredProviders;
		}

		public static List <ProviderSearch> FilterProvidersByAcceptingNewPatients (List<ProviderSearch> providers)
		{
			var filteredProviders = new List<ProviderSearch> ();
			foreach (var provider in providers) {
			    // Location should always be sent from the backend - putting a defensive code in case it doesn't. 
                if (provider.locations != null && provider.locations.Count > 0 && !string.IsNullOrEmpty(provider.locations[0].acceptingNewPatients))
				{
                    // Only the first location is read. "true" in any case, or any value starting
                    // with 'y' or 'Y' such as "Yes", counts as accepting, and the empty check
                    // above guarantees a first character exists.
                    if (provider.locations[0].acceptingNewPatients.ToLower () == "true" || provider.locations[0].acceptingNewPatients.ToLower()[0]=='y') {
						filteredProviders.Add (provider);
					}
				}
			}
			return filteredProviders;
		}

        public static List <ProviderSearch> FilterProvidersByHandicapAccessible (List<ProviderSearch> providers)
        {
			var filteredProviders = new List<ProviderSearch>();
			foreach (var provider in providers) {
                // Location should always be sent from the backend - putting a defensive code in case it doesn't. 
                if (provider.locations != null && provider.locations.Count > 0 && !string.IsNullOrEmpty(provider.locations[0].addressInfo?.handicapAccessible))
				{
                    // Uses the same rule as for new patients; the null-conditional on addressInfo
                    // turns a missing address into a null that the empty check rejects, excluding
                    // the provider.
                    if (provider.locations[0].addressInfo.handicapAccessible.ToLower () == "true" || provider.locations[0].addressInfo.handicapAccessible.ToLower()[0]== 'y') {
						filteredProviders.Add (provider);
					}
				}
			}
			return filteredProviders;
		}

        /// <summary>
        /// Keeps providers whose first location lists any hours entry with dayOfWeek "saturday" or
        /// "sunday", in any case.
        /// </summary>
        public static List <ProviderSearch> FilterProvidersByWeekendHours (List<ProviderSearch> providers)
		{
			var filteredProviders = new List<ProviderSearch> ();
			foreach (var provider in providers) {
				if (provider.locations != null && provider.locations.Count > 0) {
					var hoursOfOperations = provider.locations [0].hoursOfOperation;
					if (hoursOfOperations != null && hoursOfOperations.Count > 0) {
						foreach (var hoursOfOperation in hoursOfOperations) {
                            if (!String.IsNullOrEmpty(hoursOfOperation.dayOfWeek) && (hoursOfOperation.dayOfWeek.ToLower() == "saturday"
                                || hoursOfOperation.dayOfWeek.ToLower() == "sunday")) {
								filteredProviders.Add (provider);
								// Stops at the first weekend entry, so a provider is added once
								// even when both days are listed.
								break;
							}
						}
					}
				}
			}
			return filteredProviders;
		}

        /// <summary>
        /// Returns the distinct specialties of all providers, led by "All Specialties"; Distinct
        /// keeps first-occurrence order, so that entry stays first. A null provider list yields an
        /// empty list without the leading entry.
        /// </summary>
        public static List<String> GetSpecialtyListFromProviders (IEnumerable<ProviderSearch> providers)
        {
            var allSpecialties = new List<String> ();
			allSpecialties.Add ("All Specialties");

            if (providers != null) {
                foreach (var provider in providers) {
                    allSpecialties.AddRange (provider.GetSpecialties ());
                }
            } else {
                allSpecialties.Clear ();
            }

            return allSpecialties.Distinct ().ToList ();
        }

        /// <summary>
        /// Follows the specialty list's pattern, taking one provider type per provider and putting
        /// "All Facility Types" first.
        /// </summary>
        public static List <String> GetFacilityTypesListFromProviders (IEnumerable<ProviderSearch> providers)
        {
            var allFacilityTypes = new List<String> ();
            allFacilityTypes.Add ("All Facility Types");

            if (providers != null) {
                foreach (var provider in providers) {
                    allFacilityTypes.Add (provider.GetProviderType ());
                }
            } else {
                allFacilityTypes.Clear ();
            }

            return allFacilityTypes.Distinct ().ToList ();
        }

        /// <summary>
        /// Removes duplicates while building rather than with Distinct, keeping "Any Language"
        /// first. Providers whose language list is null are skipped, and a null provider list gives
        /// an empty list.
        /// </summary>
        public static List <String> GetLanguagesListFromProviders (IEnumerable<ProviderSearch> providers)
        {
            var allLanguages = new List<String> ();
			allLanguages.Add ("Any Language");

            if (providers != null) {
                foreach (var provider in providers) {
                    if (provider.GetLanguages () != null) {
                        foreach (var language in provider.GetLanguages ()) {
                            if (!allLanguages.Contains (language))
                                allLanguages.Add (language);
                        }
                    }
                }
            } else {
                allLanguages.Clear ();
            }
            return allLanguages;
        }

		/// <summary>
		/// Looks for a checkbox-type option whose title is the literal "select all", ignoring case;
		/// unlike the titles above, this one is not taken from localization.
		/// </summary>
		public bool HasSelectAllOption()
		{
			foreach (var section in providerFilterSections)
			{
				foreach (var option in section.filterOptions)
				{
					if ((option.optionType == ProviderFilterOptionType.Checkbox && String.Equals(option.GetOptionTitle(), "select all", StringComparison.OrdinalIgnoreCase)))
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Checks every option whose optionType is Checkbox, in all sections, including any
		/// select-all option itself.
		/// </summary>
		public void SelectAll()
		{
			foreach (var section in providerFilterSections)
			{
				var filterOptions = section.filterOptions;
				foreach (var option in filterOptions)
				{
					if (option.optionType == ProviderFilterOptionType.Checkbox )
					{
						option.isChecked = true;
					}
				}
			}
		}
		/// <summary>
		/// Returns true when no checkbox-type option is unchecked, which includes the case where
		/// there are no checkbox options at all.
		/// </summary>
		public bool IsAllSelected()
		{
			foreach (var section in providerFilterSections)
			{
				var filterOptions = section.filterOptions;
				foreach (var option in filterOptions)
				{
					if (option.optionType == ProviderFilterOptionType.Checkbox && !option.isChecked)
					{
						return false;
					}
				}
			}
			return true;
		}

        /// <summary>
        /// Reports miles unless a distance option that is also a spinner has "kilometers" selected,
        /// compared ignoring case; a null section list, or no such option, gives true.
        /// </summary>
        public bool IsMilesSelected()
        {
            if (providerFilterSections != null)
            {
                foreach (var section in providerFilterSections)
                {
                    var filterOptions = section.filterOptions;
                    foreach (var option in filterOptions)
                    {
                        if (option is ProviderDistanceOption && option is SpinnerFilter)
                        {
                            if ((option as SpinnerFilter).GetSelectedOption().ToLower() == "kilometers")
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        public String GlobalProviderTypeCode { get; set; }

        public String GlobalSpecialtyTypeCode { get; set; }
    }
}
