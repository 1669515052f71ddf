using System.Net.Http;
using System.Threading.Tasks;
using System.Threading;
using CrossCarrier.Model;
using Newtonsoft.Json;

namespace CrossCarrier.Services
{
    /// <summary>
    /// Calls the plan's gateway for IDependentsService, the way the other Gtwy* services do.
    /// </summary>
    public class GtwyDependentsService : IDependentsService
    {
        public Task<ServiceResponse<DependentResponse>> GetDependents(CancellationToken cToken)
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_DEPENDENTS, GatewayRequest.NoBody, cToken, JsonConvert.DeserializeObject<DependentResponse>);
        }
    }
}
