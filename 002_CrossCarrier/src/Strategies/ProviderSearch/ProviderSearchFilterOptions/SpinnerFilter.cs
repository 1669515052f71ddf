/*
 * A spinner filter option. The constructor sets the title, key and local flag and marks the type
 * Spinner, and SetFilterOptions fills the option list and the code list. The selected index picks
 * both the text from GetSelectedOption and the code from GetFilterCode, so both lists need an
 * entry at that index. Unlike the checkbox, it reports the key whatever is selected.
 */
using System.Collections.Generic;

namespace CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions
{
    public class SpinnerFilter : BaseProviderFilterOption
    {
        public SpinnerFilter(string optionTitle, string filterKey = "", bool isLocal = false)
        {
            this.isLocal = isLocal;
            this.optionTitle = optionTitle;
            this.filterKey = filterKey;
            optionType = Model.ProviderFilterOptionType.Spinner;
        }

        public string GetSelectedOption()
        {
            return spinnerOptions[selectedSpinnerIndex];
        }

        public List<string> GetSpinnerFilterOptions()
        {
            return spinnerOptions;
        }

        public override List<Model.ProviderSearch> FilterProviders(List<Model.ProviderSearch> providers)
        {
            return providers;
        }

        public override void SetFilterOptions(List<string> options)
        {
            // A null or empty list becomes a single "Unavailable" entry and sets the unavailable
            // flag, so index 0 still has an entry to read.
            if (options == null || options.Count == 0)
            {
                options = new List<string> { "Unavailable" };
                unavailable = true;
            }
            spinnerOptions = options;
            // If no codes were given, the displayed options also serve as codes: choosing "Male"
            // sends "Male".
            if (filterCodes == null)
            {
                filterCodes = options;
            }
        }

        public override string GetFilterKey()
        {
            if (!string.IsNullOrEmpty(filterKey))
            {
                return filterKey;
            }
            else
            {
                return "";
            }
        }
        public override string GetFilterCode()
        {
            // The code is read from the same index as the displayed option, so the two lists must
            // line up entry for entry.
            return filterCodes[selectedSpinnerIndex];
        }
    }
}
