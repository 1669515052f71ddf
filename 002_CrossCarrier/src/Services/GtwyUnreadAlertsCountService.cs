using System.Net.Http;
using System.Threading.Tasks;
using System.Threading;
using CrossCarrier.Model;

namespace CrossCarrier.Services
{
    /// <summary>
    /// Calls the plan's gateway for IGlobalUnreadAlertsService, the way the other Gtwy* services do.
    /// </summary>
    public class GtwyUnreadAlertsCountService : IGlobalUnreadAlertsService
    {
        public Task<ServiceResponse<string>> GetUnreadAlertsCount(CancellationToken cToken)
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_UNREAD_ALERTS_COUNT, GatewayRequest.NoBody, cToken, content => content);
        }
    }
}
