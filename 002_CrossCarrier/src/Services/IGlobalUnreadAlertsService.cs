/*
 * Fetches the unread alert count, returned as a string rather than a number.
 */
using CrossCarrier.Model;
using System.Threading;
using System.Threading.Tasks;

namespace CrossCarrier.Services
{
	public interface IGlobalUnreadAlertsService
	{
        Task<ServiceResponse<string>> GetUnreadAlertsCount(CancellationToken cToken); 
	}
}
