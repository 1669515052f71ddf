/*
 * Fetches health records. A flag tells whether the call comes from a click on the details page.
 */
using CrossCarrier.Model;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace CrossCarrier.Services
{
	public interface IHRService
	{
        Task<ServiceResponse<List<HealthRecord>>> GetHealthInfoRecord(CancellationToken cToken, bool IsDetailsPageClick);
	}
}
