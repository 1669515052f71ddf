/*
 * Answers every push notification call for Dorlezo with an already completed task whose response
 * carries a NotImplementedException, so nothing is sent or stored.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace CrossCarrier.Services.Dorlezo
{
    public class DorlezoPushNotificationService : IPushNotificationService
    {
        public Task<ServiceResponse<string>> PushPreference(CancellationToken cToken, string deviceId, string optInStatus)
        {
            // The exception is returned inside the ServiceResponse rather than thrown, so callers
            // see a failed response instead of a faulted task.
            return Task.FromResult(new ServiceResponse<string>(new NotImplementedException("Dorlezo doesn't implement push notifications.")));
        }

        public Task<ServiceResponse<string>> RegisterDevice(CancellationToken cToken, string deviceId, string deviceToken, string osType, string optInStatus)
        {
            return Task.FromResult(new ServiceResponse<string>(new NotImplementedException("Dorlezo doesn't implement push notifications.")));
        }

        public Task<ServiceResponse<string>> SaveUserInformation(CancellationToken cToken, string deviceId, string fromPreferences, string deviceToken, string optInStatus)
        {
            return Task.FromResult(new ServiceResponse<string>(new NotImplementedException("Dorlezo doesn't implement push notifications.")));
        }
    }
}
