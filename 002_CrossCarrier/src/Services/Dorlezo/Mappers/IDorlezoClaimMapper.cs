/*
 * Maps a Dorlezo claims summary to a ClaimResponse, and merges a claim detail response into an
 * existing Claim.
 */
using CrossCarrier.Model;
using CrossCarrier.Services.Dorlezo.Api.Responses;

namespace CrossCarrier.Services.Dorlezo.Mappers
{
    public interface IDorlezoClaimMapper
    {
        ClaimResponse Map(DorlezoClaimsSummaryResponse response);
        Claim AddDetails(DorlezoClaimDetailResponse response, Claim claim);
    }
}
