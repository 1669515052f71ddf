/*
 * Logs out the given user and returns a bool rather than a service response.
 */
using CrossCarrier.Model;
using System.Threading.Tasks;

namespace CrossCarrier.Services
{
	public interface ILogoutService
	{
        Task<bool> Logout(ConfigurationUser user);		
	}
}
