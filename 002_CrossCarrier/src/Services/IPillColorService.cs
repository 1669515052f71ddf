/*
 * Fetches the list of pill colors, cancellable by token and wrapped in a ServiceResponse.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using CrossCarrier.Model;

namespace CrossCarrier.Services
{
    public interface IPillColorService
    {
        Task<ServiceResponse<List<PillColor>>> GetPillColors(CancellationToken cToken);
    }
}
