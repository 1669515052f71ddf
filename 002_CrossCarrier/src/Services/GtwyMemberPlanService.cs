using System.Net.Http;
using System.Threading.Tasks;
using System.Threading;
using CrossCarrier.Model;
using Newtonsoft.Json;

namespace CrossCarrier.Services
{
    /// <summary>
    /// Calls the plan's gateway for IMemberPlanService, the way the other Gtwy* services do.
    /// </summary>
    public class GtwyMemberPlanService : IMemberPlanService
    {
        public Task<ServiceResponse<CoverageResponse>> GetMemberPlanAPI(CancellationToken cToken)
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_MEMBER_PLAN, GatewayRequest.NoBody, cToken, JsonConvert.DeserializeObject<CoverageResponse>);
        }
    }
}
