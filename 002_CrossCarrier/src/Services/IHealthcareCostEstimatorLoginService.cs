/*
 * Logs in with a username and password and returns a session Cookie.
 */
using System.Net;
using System.Threading.Tasks;

namespace CrossCarrier.Services
{
	public interface IHealthcareCostEstimatorLoginService
	{
		Task<ServiceResponse<Cookie>> GetSessionCookie(string username, string password);
	}
}
