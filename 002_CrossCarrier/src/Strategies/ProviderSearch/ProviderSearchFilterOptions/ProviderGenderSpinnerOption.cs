/*
 * A local gender spinner with the options Any, Male and Female. Any, at index 0, returns the input
 * list itself; any other choice compares only the first letter of the option with the first letter
 * of each provider's gender.
 */
using System.Collections.Generic;


namespace CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions
{
    using CrossCarrier.Model;

    public class ProviderGenderSpinnerOption : SpinnerFilter
    {
        public ProviderGenderSpinnerOption() : base("Gender", "", true)
        {
            SetFilterOptions(new List<string> { "Any", "Male", "Female" });
        }

        public override List<ProviderSearch> FilterProviders(List<ProviderSearch> providers)
        {
            List<ProviderSearch> filteredProviders = new List<ProviderSearch> { };
            if (selectedSpinnerIndex == 0)
            {
                return providers;
            }
            // Choosing Female gives 'f', which keeps providers whose gender is "F" or "female".
            char filterChar = GetSelectedOption().ToLower()[0];
            foreach (ProviderSearch prvdr in providers)
            {
                // The emptiness check runs first, so a null or empty gender drops the provider
                // instead of failing on index 0.
                if (!string.IsNullOrEmpty(prvdr.providerInfo.gender) && (prvdr.providerInfo.gender.ToLower()[0] == filterChar))
                {
                    filteredProviders.Add(prvdr);
                }
            }
            return filteredProviders;
        }
    }
}
