/*
 * Fetches the gaps-in-care list; the call can be cancelled through the given token.
 */
using System.Threading;
using System.Threading.Tasks;
using CrossCarrier.Model;
using System.Collections.Generic;

namespace CrossCarrier.Services
{
	public interface IGtwyGapsInCareService
	{
		Task<ServiceResponse<List<GapsInCare>>> GetGapsInCare(CancellationToken cToken);
	}
}
