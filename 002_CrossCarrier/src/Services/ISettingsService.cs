/*
 * Fetches the EULA and privacy policy texts as strings.
 */
using System.Threading.Tasks;
using CrossCarrier.Model;

namespace CrossCarrier.Services
{
    public interface ISettingsService
    {
        Task<ServiceResponse<string>> GetEula();
        Task<ServiceResponse<string>> GetPrivacyPolicy();
    }
}
