/*
 * Fetches the member's plan coverage as a CoverageResponse wrapped in a ServiceResponse,
 * cancellable by token.
 */
using System.Threading;
using System.Threading.Tasks;

using CrossCarrier.Model;

namespace CrossCarrier.Services
{
    public interface IMemberPlanService
    {
        Task<ServiceResponse<CoverageResponse>> GetMemberPlanAPI(CancellationToken cToken);
    }
}
