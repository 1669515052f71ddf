/*
 * A local checkbox that keeps providers matching one dental specialty name. The name is both the
 * checkbox title and the match term, and Json.NET serializes it through JsonProperty on a private
 * property. When the box is checked, each provider's type and the specialties of its first
 * location are gathered, lowered and tested for exact equality with the lowered term.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions
{
    using CrossCarrier.Model;

    public class ProviderDentalSpecialtyOption : CheckboxFilter
    {
        [JsonProperty]
        private string specialty { get; set; }
        public ProviderDentalSpecialtyOption(string specialty) : base(specialty, string.Empty, "", true)
        {
            this.specialty = specialty;
        }
        public override List<ProviderSearch> FilterProviders(List<ProviderSearch> providers)
        {
            List<ProviderSearch> filteredProviders = new List<ProviderSearch>();
            // Each provider gets fresh lists, so terms from one provider never carry over to the
            // next.
            if (isChecked)
            {
                foreach (ProviderSearch prvdr in providers)
                {
                    var specialties = new List<string>();//SearchResult specialties (also provider type)
                    var lowerCaseSpecialties = new List<string>();//lower case versions of the provider's specialties

                    //get any specialty and provider type
                    if (prvdr.providerType != null && prvdr.providerType != "")
                    {
                        specialties.Add(prvdr.providerType);
                    }
                    // Only the first location's specialties are read; the null and count checks
                    // skip providers that have no locations or no specialty list.
                    if (prvdr.locations != null && prvdr.locations.Count > 0 && prvdr.locations[0]?.specialties != null)
                    {
                        if (prvdr.locations[0]?.specialties?.Count > 0)
                        {
                            foreach (ProviderSpecialty spc in prvdr.locations[0]?.specialties)
                            {
                                specialties.Add(spc.specialty);
                            }
                        }
                    }

                    // Lowering both sides makes the match ignore case without changing the
                    // provider's own data.
                    foreach (string spc in specialties)
                    {
                        lowerCaseSpecialties.Add(spc.ToLower());
                    }
                    // This is whole-string equality on lowered text: the term "Orthodontist"
                    // matches "orthodontist" but not "Orthodontist, Pediatric".
                    if (lowerCaseSpecialties.Contains(specialty.ToLower()))
                    {
                        filteredProviders.Add(prvdr);
                    }
                }
            }

            return filteredProviders;

        }
    }
}
