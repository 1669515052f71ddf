/*
 * Returns gaps-in-care entries from an embedded JSON file after a two-second delay, imitating a
 * remote response.
 */
namespace CrossCarrier.Services.Fakes
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Threading;
    using System.Threading.Tasks;
    using CrossCarrier.Model;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// Fake service for retrieving list of gaps in care for gateway users
    /// </summary>
    public class FakeGapsInCareService : IGtwyGapsInCareService
    {
        public async Task<ServiceResponse<List<GapsInCare>>> GetGapsInCare(CancellationToken cToken)
        {
            await Task.Delay(TimeSpan.FromSeconds(2));

            var assembly = typeof(CrossCarrierData).GetTypeInfo().Assembly;

            var resourceName = "CrossCarrier.Services.Fakes.JSON.gapsInCare.json";

            var stream = assembly.GetManifestResourceStream(resourceName);

            var result = string.Empty;
            using (var sr = new System.IO.StreamReader(stream))
            {
                result = await sr.ReadToEndAsync().ConfigureAwait(false);
            }

            // parse the json file data in object
            var hedisResponse = JObject.Parse(result);
            // Only the array at body.hedisList.hedisArrays is used: it is turned back into JSON
            // text and deserialized as a List of GapsInCare. If any of those keys is absent, the
            // indexer returns null, and the next index or ToString throws NullReferenceException.
            var gapsResponseObj = hedisResponse["body"]["hedisList"]["hedisArrays"].ToString();
            var gapsList = JsonConvert.DeserializeObject<List<GapsInCare>>(gapsResponseObj);
            return new ServiceResponse<List<GapsInCare>>(gapsList);
        }
    }
}
