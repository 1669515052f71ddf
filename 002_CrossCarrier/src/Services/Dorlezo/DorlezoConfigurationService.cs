/*
 * Builds a new Configuration for a Dorlezo user on each call. The settings are fixed: the DORDEDEX
 * brand and FAQ, a month-first MM/dd/yyyy date format, an empty primary care provider object and a
 * constant feature list. The user passed in becomes the configuration's User unchanged.
 */
using CrossCarrier.Enums;
using CrossCarrier.Model.Configuration;

namespace CrossCarrier.Services.Dorlezo
{
    public class DorlezoConfigurationService : IDorlezoConfigurationService
    {
        public Model.Configuration.Configuration GetConfiguration(DorlezoConfigurationUser user)
        {
            // The feature tree has four top-level entries plus Search, which nests INOX, OUTOX and
            // RallyHCE. None of it depends on the user's data.
            return new Model.Configuration.Configuration
            {
                User = user,
                Style = new ConfigurationStyle
                {
                    Brand = BrandType.DORDEDEX,
                    Faq = FaqType.DORDEDEX,
                    DateFormat = "MM/dd/yyyy"
                },
                PrimaryCareProvider = new ConfigurationPrimaryCareProvider(),
                Features = new System.Collections.Generic.List<ConfigurationFeature>
                {
                    new ConfigurationFeature {Name = "IDCards"},
                    new ConfigurationFeature {Name = "Claims"},
                    new ConfigurationFeature {Name = "Coverage"},
                    new ConfigurationFeature {Name = "Settings"},
                    new ConfigurationFeature
                    {
                        Name = "Search",
                        Features = new System.Collections.Generic.List<ConfigurationFeature>
                        {
                            new ConfigurationFeature {Name = "INOX"},
                            new ConfigurationFeature {Name = "OUTOX"},
                            new ConfigurationFeature {Name = "RallyHCE"}
                        }
                    }
                }
            };
        }
    }
}
