using System.Net.Http;
using System.Threading.Tasks;
using System.Threading;
using CrossCarrier.Model;
using Newtonsoft.Json;

namespace CrossCarrier.Services
{
    /// <summary>
    /// Calls the plan's gateway for INewAppMessageService, the way the other Gtwy* services do.
    /// </summary>
    public class GtwyNewAppMessageService : INewAppMessageService
    {
        public Task<ServiceResponse<NewAppMessageResponse>> GetNewAppMessage(CancellationToken cToken)
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_NEW_APP_MESSAGE, GatewayRequest.NoBody, cToken, JsonConvert.DeserializeObject<NewAppMessageResponse>);
        }
    }
}
