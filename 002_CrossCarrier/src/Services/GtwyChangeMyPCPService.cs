using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Threading;
using CrossCarrier.Model;
using Newtonsoft.Json;

namespace CrossCarrier.Services
{
    /// <summary>
    /// Calls the plan's gateway for IChangeMyPCP, the way the other Gtwy* services do.
    /// </summary>
    public class GtwyChangeMyPCPService : IChangeMyPCP
    {
        public Task<ServiceResponse<ChangeMyPcp>> NotifyMemberServices(CancellationToken cToken, string phoneNumber, string callTime)
        {
            return GatewayRequest.Send(HttpMethod.Post, URLConstants.POST_NOTIFY_MEMBER_SERVICES, new Dictionary<string, object> { { "phoneNumber", phoneNumber }, { "callTime", callTime } }, cToken, JsonConvert.DeserializeObject<ChangeMyPcp>);
        }
    }
}
