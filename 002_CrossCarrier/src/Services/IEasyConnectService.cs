/*
 * Requests, reads and cancels callbacks, each keyed by phone number.
 */
using CrossCarrier.Model;
using System.Threading;
using System.Threading.Tasks;

namespace CrossCarrier.Services
{
	public interface IEasyConnectService
	{
		/// <summary>
		/// Only the number, the type and wait-time strings and the token are required.
		/// commentString defaults to null, and the other optional strings default to empty.
		/// </summary>
		Task<ServiceResponse<string>> RequestCallBack(string number, string type1, string type2, string waitTime,
                                                        CancellationToken cToken, string commentString = null,
														string tollFreeNumber = "",
														string questionType = "",
														string productType = "",
														string callerType = "",
														string userAddress = "");
		Task<ServiceResponse<EasyConnectScheduledCall>> GetScheduledCall(string number, CancellationToken cToken);
		Task<ServiceResponse<string>> CancelScheduledCall(string number, CancellationToken cToken);
	}
}
