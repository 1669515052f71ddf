/*
 * Fetches the dependents; the call can be cancelled through the given token.
 */
using System.Threading.Tasks;
using CrossCarrier.Model;
using System.Threading;

namespace CrossCarrier.Services
{
	public interface IDependentsService
	{
		Task<ServiceResponse<DependentResponse>> GetDependents (CancellationToken cToken);
	}
}
