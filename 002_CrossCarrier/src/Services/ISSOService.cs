/*
 * Single sign-on calls returning SSO results, one of which takes a partner id value, plus app
 * store info looked up by app id.
 */
using System.Threading.Tasks;
using System.Threading;
using CrossCarrier.Model.SSO;
using CrossCarrier.Model;

namespace CrossCarrier.Services
{
    public interface ISSOService
    {
        Task<ServiceResponse<SSO>> GetRevationUrl (CancellationToken cToken);
        Task<ServiceResponse<SSO>> GetSSOTokenAsync (CancellationToken cToken, string partnerIdValue);
        Task<ServiceResponse<AppstoreInfoResponse>> GetAppstoreInfo(CancellationToken cToken, string appId);
    }
}
