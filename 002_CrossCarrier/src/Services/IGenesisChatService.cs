/*
 * Fetches prechat details for a chat, given an open token and chat parameters.
 */
using CrossCarrier.Model;
using CrossCarrier.Model.SSO;
using System.Threading;
using System.Threading.Tasks;

namespace CrossCarrier.Services
{
	public interface IGenesisChatService
	{
		Task<ServiceResponse<PrechatServiceResponse>> GetPrechatServiceDetails(string openToken, ChatParameters chatParameters, CancellationToken cToken);
	}
}
