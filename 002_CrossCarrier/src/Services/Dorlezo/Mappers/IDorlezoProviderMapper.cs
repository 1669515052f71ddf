/*
 * Converts one provider entry from a Dorlezo provider search response into a ProviderSearch model.
 */
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Services.Dorlezo.Api.Responses;

namespace CrossCarrier.Services.Dorlezo.Mappers
{
    public interface IDorlezoProviderMapper
    {
        ProviderSearch MapProvider(DorlezoProviderSearchResponse.ProviderInfo provider);
    }
}
