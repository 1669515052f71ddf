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
    /// Calls the plan's gateway for IPillInfoService, the way the other Gtwy* services do.
    /// </summary>
    public class GtwyPillInfoService : IPillInfoService
    {
        public Task<ServiceResponse<List<PillInfo>>> GetPillInfo(CancellationToken cToken, string imprintSideOne, String colorId, String shapeId, int maxResults)
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_PILL_INFO + "?imprintSideOne=" + Uri.EscapeDataString(imprintSideOne ?? string.Empty) + "&colorId=" + Uri.EscapeDataString(colorId ?? string.Empty) + "&shapeId=" + Uri.EscapeDataString(shapeId ?? string.Empty) + "&maxResults=" + Convert.ToString(maxResults, System.Globalization.CultureInfo.InvariantCulture), GatewayRequest.NoBody, cToken, JsonConvert.DeserializeObject<List<PillInfo>>);
        }
    }
}
