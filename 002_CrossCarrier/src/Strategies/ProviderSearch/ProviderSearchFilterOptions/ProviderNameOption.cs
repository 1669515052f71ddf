/*
 * A local text filter titled "Name" that keeps providers whose person name, taken from GetName for
 * the People node, contains the typed text, ignoring case.
 */
using System.Collections.Generic;

namespace CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions
{
    using CrossCarrier.Model;

    public class ProviderNameOption : TextInputFilter
    {
        public ProviderNameOption() : base("Name", "Name", "", true)
        {

        }
        public override List<ProviderSearch> FilterProviders(List<ProviderSearch> providers)
        {
            List<ProviderSearch> filteredProviders = new List<ProviderSearch> { };
            // Null or empty input copies every provider, so clearing the box removes the
            // restriction.
            if (!string.IsNullOrEmpty(inputText))
            {
                foreach (var prvdr in providers)
                {
                    // Both sides are lowered before the substring test: the input "smi" keeps
                    // names containing "Smith" or "smith".
                    if (prvdr.GetName(ProviderSearchNode.People).ToLower().Contains(inputText.ToLower()))
                    {
                        filteredProviders.Add(prvdr);
                    }
                }
            }
            else
            {
                filteredProviders.AddRange(providers);
            }
            return filteredProviders;
        }
    }
}
