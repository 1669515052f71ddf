/*
 * Sends a phone number and call time to member services and returns a ChangeMyPcp result.
 */
using CrossCarrier.Model;
using System.Threading;
using System.Threading.Tasks;

namespace CrossCarrier.Services
{
	public interface IChangeMyPCP
	{
		Task<ServiceResponse<ChangeMyPcp>> NotifyMemberServices(CancellationToken cToken, string phoneNumber, string callTime);
	}
}
