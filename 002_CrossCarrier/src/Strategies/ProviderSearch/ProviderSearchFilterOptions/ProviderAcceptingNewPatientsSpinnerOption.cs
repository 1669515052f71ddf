/*
 * A Yes/No spinner for accepting new patients, marked local with an empty filter key. Choosing Yes
 * hands the list to ProviderSearchFilter's accepting-new-patients filter; any other choice copies
 * every provider into a new list.
 */
using System.Collections.Generic;

namespace CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions
{
    using CrossCarrier.Model;

    public class ProviderAcceptingNewPatientsSpinnerOption : SpinnerFilter
    {
        public ProviderAcceptingNewPatientsSpinnerOption() : base("Accepting New Patients", "", true)
        {
            SetFilterOptions(new List<string> { "Yes", "No" });
        }

        public override List<ProviderSearch> FilterProviders(List<ProviderSearch> providers)
        {
            List<ProviderSearch> filteredProviders = new List<ProviderSearch> { };
            // The selected text is lowered before it is compared, so it matches the "Yes" entry
            // set in the constructor; choosing "No" falls through to the copy.
            if (GetSelectedOption().ToLower() == "yes")
            {
                //Filter by Accepting New Patients if the user selects yes
                filteredProviders = ProviderSearchFilter.FilterProvidersByAcceptingNewPatients(providers);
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
