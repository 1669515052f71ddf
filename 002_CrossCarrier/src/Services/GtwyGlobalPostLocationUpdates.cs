using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Threading;
using CrossCarrier.Model;

namespace CrossCarrier.Services
{
    /// <summary>
    /// Calls the plan's gateway for IGlobalLocationUpdateService, the way the other Gtwy* services do.
    /// </summary>
    public class GtwyGlobalPostLocationUpdates : IGlobalLocationUpdateService
    {
        public Task<ServiceResponse<string>> SendLocationUpdates(CancellationToken cToken, string firstName, string lastName, string dateOfBirth, string employeeId, string deviceId, double latitude, double longitude)
        {
            return GatewayRequest.Send(HttpMethod.Post, URLConstants.POST_SEND_LOCATION_UPDATES, new Dictionary<string, object> { { "firstName", firstName }, { "lastName", lastName }, { "dateOfBirth", dateOfBirth }, { "employeeId", employeeId }, { "deviceId", deviceId }, { "latitude", latitude }, { "longitude", longitude } }, cToken, content => content);
        }
    }
}
