/*
 * Maps a Dorlezo benefit amount response, together with the configuration user, to a
 * CoverageResponse.
 */
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Services.Dorlezo.Api.Responses;

namespace CrossCarrier.Services.Dorlezo.Mappers
{
    public interface IDorlezoMemberPlanDeductibleMapper
    {
        CoverageResponse Map(DorlezoBenefitAmountResponse response, DorlezoConfigurationUser user);
    }
}
