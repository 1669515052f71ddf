/*
 * Dorlezo login, either by password or by OAuth token plus plan selections. Both wrap the
 * resulting configuration user in a ServiceResponse.
 */
using System.Threading.Tasks;
using CrossCarrier.Model.Configuration;

namespace CrossCarrier.Services.Dorlezo
{
    public interface IDorlezoLoginService
    {
        Task<ServiceResponse<DorlezoConfigurationUser>> Login(string user, string password);
        Task<ServiceResponse<DorlezoConfigurationUser>> LoginWithToken(string oAuthToken, string planSelections);
    }
}
