/*
 * Reads health records from an embedded JSON file without any delay and returns the HealthRecords
 * list of the deserialized HealthInfoRecord.
 */
namespace CrossCarrier.Services.Fakes
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Threading;
    using System.Threading.Tasks;
    using CrossCarrier.Model;
    using Newtonsoft.Json;
    public class FakeHealthInfoRecordService : IHRService
    {
        public async Task<ServiceResponse<List<HealthRecord>>> GetHealthInfoRecord(CancellationToken cToken, bool IsDetailsPageClick)
        {
            // The resource is looked up in this class's own assembly under the Model.JSONData
            // path, not the Fakes.JSON path that several other fakes use.
            using (var stream = new StreamReader(typeof(FakeHealthInfoRecordService).GetTypeInfo().Assembly.GetManifestResourceStream("CrossCarrier.Model.JSONData.HealthInfoRecord.json")))
            {
                var result = await stream.ReadToEndAsync().ConfigureAwait(false);

                var getCoveragesResults = JsonConvert.DeserializeObject<HealthInfoRecord>(result);

                return new ServiceResponse<List<HealthRecord>>(getCoveragesResults.HealthRecords);
            }
        }
    }
}
