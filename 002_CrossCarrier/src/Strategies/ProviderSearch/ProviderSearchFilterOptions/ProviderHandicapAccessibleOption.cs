/*
 * A local checkbox whose title is the value passed in. That value is kept in a private property
 * that Json.NET writes, and reads back through the JsonConstructor. When the box is checked,
 * filtering goes to ProviderSearchFilter's handicap-accessible filter; when it is unchecked, every
 * provider is copied into a new list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions
{
    using CrossCarrier.Model;

    public class ProviderHandicapAccessibleOption : CheckboxFilter
    {
        [JsonProperty]
        private string handicapAccessible { get; set; }

        /// <summary>
        /// Json.NET matches this constructor's parameter to the serialized property by name, so
        /// renaming either one stops the value from being restored.
        /// </summary>
        [JsonConstructor]
        public ProviderHandicapAccessibleOption(string handicapAccessible) : base(handicapAccessible, string.Empty, "", true)
        {
            this.handicapAccessible = handicapAccessible;
        }

        public override List<ProviderSearch> FilterProviders(List<ProviderSearch> providers)
        {
            List<ProviderSearch> filteredProviders = new List<ProviderSearch>();
            if (isChecked)
            {
                //Filter by HandicappedAccessible
                filteredProviders = ProviderSearchFilter.FilterProvidersByHandicapAccessible(providers);
            }
            else
            {
                //pass all providers through unfiltered
                filteredProviders.AddRange(providers);
            }
            return filteredProviders;
        }

    }
}
