/*
 * Fetches a new app message response, cancellable by token.
 */
using System.Threading;
using System.Threading.Tasks;

using CrossCarrier.Model;

namespace CrossCarrier.Services
{
    public interface INewAppMessageService
    {
        Task<ServiceResponse<NewAppMessageResponse>> GetNewAppMessage(CancellationToken cToken);
    }
}
