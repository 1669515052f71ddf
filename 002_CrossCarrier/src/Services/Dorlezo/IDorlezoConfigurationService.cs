/*
 * Builds a Configuration for a given Dorlezo configuration user.
 */
using CrossCarrier.Model.Configuration;

namespace CrossCarrier.Services.Dorlezo
{
    public interface IDorlezoConfigurationService
    {
        Configuration GetConfiguration(DorlezoConfigurationUser user);
    }
}
