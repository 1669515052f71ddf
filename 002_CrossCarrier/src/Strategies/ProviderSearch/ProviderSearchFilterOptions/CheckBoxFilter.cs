/*
 * A checkbox filter option. The constructor stores the title, key, code and local flag in base
 * fields and sets the option type to Checkbox. The key and code it reports are non-empty only
 * while the box is checked, so an unchecked box adds nothing to a request. FilterProviders passes
 * the list through, and subclasses do any local filtering.
 */
using System.Collections.Generic;

namespace CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions
{
    public class CheckboxFilter : BaseProviderFilterOption
    {
        public CheckboxFilter(string optionTitle, string filterKey = "", string filterCode = "", bool isLocal = false)
        {
            this.isLocal = isLocal;
            this.optionTitle = optionTitle;
            this.filterKey = filterKey;
            this.filterCode = filterCode;
            optionType = Model.ProviderFilterOptionType.Checkbox;
        }

        public override List<Model.ProviderSearch> FilterProviders(List<Model.ProviderSearch> providers)
        {
            return providers;
        }
        public override string GetFilterKey()
        {
            // A checked box with a blank key still reports an empty string, the same as an
            // unchecked box.
            if (isChecked && !string.IsNullOrEmpty(filterKey))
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
            if (isChecked && !string.IsNullOrEmpty(filterCode))
            {
                return filterCode;
            }
            else
            {
                return "";
            }
        }
    }
}
