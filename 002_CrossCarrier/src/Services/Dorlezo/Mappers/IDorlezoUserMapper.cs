/*
 * Builds a DorlezoConfigurationUser from the login response's user info, the session cookie
 * collection and the claim summary options.
 */
using System.Net;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Services.Dorlezo.Api.Responses;

namespace CrossCarrier.Services.Dorlezo.Mappers
{
    public interface IDorlezoUserMapper
    {
        DorlezoConfigurationUser Map(DorlezoLoginResponse.UserInfo apiUser, CookieCollection sessionCookie, DorlezoClaimSummaryOptionsResponse claimOptions);
    }
}
