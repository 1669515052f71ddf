/*
 * Fetches Dorlezo benefit amounts, either all of them or those for one member id, using a session
 * cookie collection passed with each call.
 */
using System.Net;
using System.Threading.Tasks;
using CrossCarrier.Services.Dorlezo.Api.Responses;

namespace CrossCarrier.Services.Dorlezo.Api
{
    public interface IDorlezoBenefitAmountApiClient
    {
        Task<DorlezoBenefitAmountResponse> GetAllBenefits(CookieCollection sessionCookie);
        Task<DorlezoBenefitAmountResponse> GetMemberBenefits(CookieCollection sessionCookie, string memberId);
    }
}
