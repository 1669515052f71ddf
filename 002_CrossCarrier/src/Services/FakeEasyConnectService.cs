/*
 * Stands in for the callback service. A callback request always succeeds at once with a fixed
 * confirmation message, whatever arguments or token are passed, while the scheduled-call lookup
 * and cancellation throw NotImplementedException.
 */
using System.Threading;
using System.Threading.Tasks;
using CrossCarrier.Model;

namespace CrossCarrier.Services
{
    public class FakeEasyConnectService: IEasyConnectService
    {
        public Task<ServiceResponse<string>> RequestCallBack(string number, string type1, string type2, string waitTime, CancellationToken cToken, string commentString = null,
            string tollFreeNumber = "", string questionType = "", string productType = "", string callerType = "", string userAddress = "")
        {
            // No request is sent; the completed task holds only the confirmation text.
            return Task.FromResult(new ServiceResponse<string>("We will call you back"));
        }
        public Task<ServiceResponse<EasyConnectScheduledCall>> GetScheduledCall(string number, CancellationToken cToken) => throw new System.NotImplementedException();
        public Task<ServiceResponse<string>> CancelScheduledCall(string number, CancellationToken cToken) => throw new System.NotImplementedException();
    }
}
