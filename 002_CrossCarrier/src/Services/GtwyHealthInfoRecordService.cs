using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Threading;
using System;
using CrossCarrier.Model;
using Newtonsoft.Json;

namespace CrossCarrier.Services
{
    /// <summary>
    /// Calls the plan's gateway for IHRService, the way the other Gtwy* services do.
    /// </summary>
    public class GtwyHealthInfoRecordService : IHRService
    {
        public Task<ServiceResponse<List<HealthRecord>>> GetHealthInfoRecord(CancellationToken cToken, bool IsDetailsPageClick)
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_HEALTH_INFO_RECORD + "?IsDetailsPageClick=" + Convert.ToString(IsDetailsPageClick, System.Globalization.CultureInfo.InvariantCulture), GatewayRequest.NoBody, cToken, content => JsonConvert.DeserializeObject<HealthInfoRecord>(content).HealthRecords);
        }
    }
}
