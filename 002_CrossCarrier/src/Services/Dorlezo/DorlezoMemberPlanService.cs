/*
 * Fetches the Dorlezo user's benefit amounts with the session cookie from the shared
 * configuration, checks the response and maps it into a CoverageResponse. Any exception, including
 * a failed cast of the shared user, comes back inside the ServiceResponse.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Services.Dorlezo.Api;
using CrossCarrier.Services.Dorlezo.Api.Responses;
using CrossCarrier.Services.Dorlezo.Mappers;

namespace CrossCarrier.Services.Dorlezo
{
    public class DorlezoMemberPlanService : IMemberPlanService
    {
        private readonly IDorlezoBenefitAmountApiClient _benefitsApi;
        private readonly IDorlezoMemberPlanDeductibleMapper _mapper;

        public DorlezoMemberPlanService(IDorlezoBenefitAmountApiClient benefitsApi, IDorlezoMemberPlanDeductibleMapper mapper)
        {
            _benefitsApi = benefitsApi;
            _mapper = mapper;
        }

        public async Task<ServiceResponse<CoverageResponse>> GetMemberPlanAPI(CancellationToken cToken)
        {
            try
            {
                var user = (DorlezoConfigurationUser) Configuration.SharedConfiguration.User;
                var apiResponse = await _benefitsApi.GetAllBenefits(user.SessionCookie).ConfigureAwait(false);
                apiResponse.EnsureSuccessResponse();
                // The mapper gets the user along with the API response, so it can use the user's
                // own fields as well as the benefit data.
                return new ServiceResponse<CoverageResponse>(_mapper.Map(apiResponse, user));
            }
            catch (Exception ex)
            {
                return new ServiceResponse<CoverageResponse>(ex);
            }
        }
    }
}
