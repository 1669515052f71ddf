/*
 * Fetches the app configuration and an encrypted UUID string from the service.
 */
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using System.Threading.Tasks;

namespace CrossCarrier.Services
{
	public interface IConfigurationService
	{
        Task<ServiceResponse<Configuration>> GetConfiguration();
        Task<ServiceResponse<string>> GetEncryptedUUID();
	}
}
