using System.Net.Http;
using System.Threading.Tasks;
using System.Threading;
using CrossCarrier.Model;
using Newtonsoft.Json;

namespace CrossCarrier.Services
{
    /// <summary>
    /// Calls the plan's gateway for IEvidenceOfCoverageService, the way the other Gtwy* services do.
    /// </summary>
    public class GtwyEvidenceOfCoverageService : IEvidenceOfCoverageService
    {
        public Task<ServiceResponse<EvidenceOfCoverage>> GetEvidenceOfCoverage()
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_EVIDENCE_OF_COVERAGE, GatewayRequest.NoBody, CancellationToken.None, JsonConvert.DeserializeObject<EvidenceOfCoverage>);
        }
    }
}
