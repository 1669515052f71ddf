/*
 * Push notification registration and opt-in preferences per device, each returning a string
 * ServiceResponse. SaveUserInformation's fromPreferences parameter defaults to the string "true",
 * not a bool.
 */
using System.Threading;
using System.Threading.Tasks;

using CrossCarrier.Model;

namespace CrossCarrier.Services
{
    public interface IPushNotificationService
    {
        Task<ServiceResponse<string>> RegisterDevice(CancellationToken cToken, string deviceId, string deviceToken, string osType, string optInStatus);
        Task<ServiceResponse<string>> SaveUserInformation(CancellationToken cToken, string deviceId, string deviceToken, string optInStatus, string fromPreferences = "true");
        Task<ServiceResponse<string>> PushPreference(CancellationToken cToken, string deviceId, string optInStatus);
    }
}
