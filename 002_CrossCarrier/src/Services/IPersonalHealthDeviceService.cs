/*
 * Personal health device linking and data, each call keyed by a device type id. Connecting takes
 * an OAuth verifier string, data is read for a date range given as strings, and a device can be
 * disconnected. Registered devices can be listed, and HealthKit data is synced as a single string.
 */
using System.Threading;
using System.Threading.Tasks;

using CrossCarrier.Model;

namespace CrossCarrier.Services
{
    public interface IPersonalHealthDeviceService 
    {
        Task<ServiceResponse<PersonalHealthDeviceURLResponse>> GetPersonalHealthDeviceUrl(CancellationToken cToken, PersonalHealthDeviceTypeId deviceTypeId);
        Task<ServiceResponse<PersonalHealthDeviceConnectDeviceResponse>> GetPersonalHealthDeviceConnectDevice(CancellationToken cToken, PersonalHealthDeviceTypeId deviceTypeId, string oauthVerifier);
        Task<ServiceResponse<PersonalHealthDeviceDataResponse>> GetPersonalHealthDeviceData(CancellationToken cToken, PersonalHealthDeviceTypeId deviceTypeId, string fromDate, string toDate);
        Task<ServiceResponse<PersonalHealthDeviceDisconnectDeviceResponse>> PutPersonalHealthDeviceDisconnectDevice(CancellationToken cToken, PersonalHealthDeviceTypeId deviceTypeId);
        Task<ServiceResponse<PHDRegisteredDevices>> GetPHDRegisteredDevices(CancellationToken cToken);
        Task<ServiceResponse<PHDHealthKitResponse>> SyncHealthKitData(CancellationToken cToken, string healthKitDataString);
    }
}
