/*
 * Supplies canned pharmacy data from embedded JSON resources in place of a live search. Neither
 * method reads its location, radius, filter or cancellation arguments. Each one deserializes a
 * fixed resource, stores the result on the shared DataHolder singleton and returns an
 * already-completed task. The search converts each pharmacy into a ProviderSearch built from that
 * pharmacy's first location only.
 */
using CrossCarrier.Model;
using Newtonsoft.Json;
using System.Threading;
using System.Threading.Tasks;
using CrossCarrier.DataHolder;
using System.IO;
using System.Reflection;

namespace CrossCarrier.Services.Fakes
{
    public class FakePharmacySearchService : IPharmacySearchService
    {
        public Task<ServiceResponse<ProviderSearchResponse>> GetFilteredPharmaciesNearLocationAPI(double latitude, double longitude, int searchRadius, ProviderSearchFilter filterObj, CancellationToken cToken)
        {
            var items = new ProviderSearchResponse();

            var listOfProviders = new System.Collections.Generic.List<ProviderSearch>();

            var PharmacySearchData = JsonConvert.DeserializeObject<PharmacySearch>(TestPharmacyJson());

            // Every provider must have at least one location, because locations[0] is read and an
            // empty list throws. Any further locations are dropped, and only the first location's
            // phone goes into the telephone list.
            foreach (var providerInfoItem in PharmacySearchData.providers)
            {
                var obj = new ProviderSearch();
                obj.providerInfo = new ProviderInfo();
                obj.locations = new System.Collections.Generic.List<ProviderLocation>();
                obj.providerId = providerInfoItem.id;
                obj.providerInfo.businessName = providerInfoItem.name;
                var location = new ProviderLocation();
                location.addressInfo = new ProviderAddressInfo();
                location.addressInfo.latitude = providerInfoItem.locations[0].latitude;
                location.addressInfo.longitude = providerInfoItem.locations[0].longitude;
                location.addressInfo.line1 = providerInfoItem.locations[0].address.address1;
                location.addressInfo.line2 = providerInfoItem.locations[0].address.address2;
                location.addressInfo.city = providerInfoItem.locations[0].address.city;
                location.addressInfo.zip = providerInfoItem.locations[0].address.zip;
                location.addressInfo.distance = providerInfoItem.locations[0].distance;
                location.telephoneNumbers = new System.Collections.Generic.List<string>();
                location.telephoneNumbers.Add(providerInfoItem.locations[0].phone);
                obj.locations.Add(location);
                listOfProviders.Add(obj);
            }

            items.providers = listOfProviders;

            // Keeps the deserialized data on the singleton, replacing whatever a previous call
            // stored, so later code can reach the full deserialized objects rather than only the
            // mapped copies.
            DataHolder.DataHolder.Instance.pharmacySearchData = PharmacySearchData;



            return Task.FromResult(new ServiceResponse<ProviderSearchResponse>(items));
        }

        public Task<ServiceResponse<PharmacyDefault>> GetDefaultPharmacyAPI(double latitude, double longitude, CancellationToken cToken)
        {
            var items = JsonConvert.DeserializeObject<PharmacyDefault>(TestDefaultPharmacyJson());
            // This is also stored on the singleton, overwriting the previous default pharmacy on
            // every call.
            DataHolder.DataHolder.Instance.DefaultPharmacy = items;
            return Task.FromResult(new ServiceResponse<PharmacyDefault>(items));
        }

        private string TestPharmacyJson()
        {
            var info = "CrossCarrier.Model.JSONData.pharmacyResponse.json";
            // The resource is looked up in the assembly that defines PharmacySearch.
            // GetManifestResourceStream returns null when the name does not match, and
            // StreamReader then throws ArgumentNullException.
            var stream = typeof(PharmacySearch).GetTypeInfo().Assembly.GetManifestResourceStream(info);
            string formattedJson = string.Empty;
            using (var sr = new StreamReader(stream))
            {
                formattedJson = sr.ReadToEnd();
            }

            return formattedJson;
        }

        private string TestDefaultPharmacyJson()
        {
            string formattedJson = string.Empty;
            // Reads from the assembly that defines PharmacyDefault. The using block disposes the
            // reader, which also closes the resource stream.
            using (var sr = new StreamReader(typeof(PharmacyDefault).GetTypeInfo().Assembly.GetManifestResourceStream("CrossCarrier.Services.Fakes.JSON.DefaultPharmacyName.json")))
            {
                formattedJson = sr.ReadToEnd();
            }

            return formattedJson;
        }
    }
}
