/*
 * Dorlezo claims calls: summary options, all claims or one member's claims, and one claim's detail
 * by claim id, each carrying the session cookie collection. GetClaimOptions yields the options
 * type that IDorlezoUserMapper.Map takes.
 */
using System.Net;
using System.Threading.Tasks;
using CrossCarrier.Services.Dorlezo.Api.Responses;

namespace CrossCarrier.Services.Dorlezo.Api
{
    public interface IDorlezoClaimsApiClient
    {
        Task<DorlezoClaimSummaryOptionsResponse> GetClaimOptions(CookieCollection sessionCookie);
        Task<DorlezoClaimsSummaryResponse> GetAllClaims(CookieCollection sessionCookie);
        Task<DorlezoClaimsSummaryResponse> GetMemberClaims(CookieCollection sessionCookie, string memberId);
        Task<DorlezoClaimDetailResponse> GetClaimDetail(CookieCollection sessionCookie, string claimId);
    }
}
