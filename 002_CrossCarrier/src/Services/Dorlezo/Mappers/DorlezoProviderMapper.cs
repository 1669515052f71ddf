using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CrossCarrier.Model;
using CrossCarrier.Services.Dorlezo.Api.Responses;

namespace CrossCarrier.Services.Dorlezo.Mappers
{
    /// <summary>
    /// A provider found by the Dorlezo site's search as the app's provider search result.
    /// </summary>
    public class DorlezoProviderMapper : IDorlezoProviderMapper
    {
        public ProviderSearch MapProvider(DorlezoProviderSearchResponse.ProviderInfo provider)
        {
            var address = provider.Address;
            return new ProviderSearch
            {
                providerId = provider.Providerid,
                inNetworkInd = !string.IsNullOrEmpty(provider.Network),
                providerInfo = new ProviderInfo
                {
                    firstName = provider.FirstName,
                    lastName = provider.LastName,
                    gender = provider.Gender,
                    degrees = string.IsNullOrEmpty(provider.Degree) ? new List<string>() : new List<string> { provider.Degree }
                },
                specialties = provider.Specialties?.Select(s => s.Name).ToList() ?? new List<string>(),
                hospitalAffiliations = provider.Affiliations?.ToList() ?? new List<string>(),
                locations = new List<ProviderLocation>
                {
                    new ProviderLocation
                    {
                        addressInfo = address == null ? null : new ProviderAddressInfo
                        {
                            line1 = address.Street1,
                            city = address.City,
                            state = address.State,
                            zip = address.ZipCode,
                            distance = address.Distance.ToString(CultureInfo.InvariantCulture)
                        },
                        telephoneNumbers = string.IsNullOrEmpty(address?.Phone) ? new List<string>() : new List<string> { address.Phone }
                    }
                }
            };
        }
    }
}
