/*
 * Fetches the list of pill shapes, cancellable by token and wrapped in a ServiceResponse.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using CrossCarrier.Model;

namespace CrossCarrier.Services
{
    public interface IPillShapeService
    {
        Task<ServiceResponse<List<PillShape>>> GetPillShapes(CancellationToken cToken);
    }
}
