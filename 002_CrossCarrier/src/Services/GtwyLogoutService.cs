/*
 * Logs out by clearing the shared Hsid instance, then returns a task that has already completed
 * with true.
 */
using CrossCarrier.Model;
using System.Threading.Tasks;
using CrossCarrier.Services;
using CrossCarrier.HSID;

namespace CrossCarrier.Services
{
	public class GtwyLogoutService : ILogoutService
    {
        public Task<bool> Logout(ConfigurationUser user)
        {
            //close hsid connection
            Hsid.Instance.clear();

            return Task.FromResult(true);
        }
    }
}
