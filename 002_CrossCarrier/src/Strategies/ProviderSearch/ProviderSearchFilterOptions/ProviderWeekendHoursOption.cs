/*
 * A local checkbox whose title is the value passed in, which is also kept in a private property
 * that Json.NET serializes. When the box is checked, filtering goes to ProviderSearchFilter's
 * weekend-hours filter; when it is unchecked, every provider is copied into a new list, so the
 * caller never shares the input list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions
{
    using CrossCarrier.Model;

    public class ProviderWeekendHoursOption : CheckboxFilter
    {
        [JsonProperty]
        private string weekendHours { get; set; }
        public ProviderWeekendHoursOption(string weekendHours) : base(weekendHours, string.Empty, "", true)
        {
            this.weekendHours = weekendHours;
        }

        public override List<ProviderSearch> FilterProviders(List<ProviderSearch> providers)
        {
            List<ProviderSearch> filteredProviders = new List<ProviderSearch>();
            if (isChecked)
            {
                //Filter by WeekendHours if the user checks yes to this filter
                filteredProviders = ProviderSearchFilter.FilterProvidersByWeekendHours(providers);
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
