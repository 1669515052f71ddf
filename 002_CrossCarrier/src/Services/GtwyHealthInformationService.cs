using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Threading;
using System;
using CrossCarrier.Model;
using ModernHttpClient;
using Newtonsoft.Json;

namespace CrossCarrier.Services
{
    /// <summary>
    /// Calls the plan's gateway for IHealthInformationService, the way the other Gtwy* services do.
    /// </summary>
    public class GtwyHealthInformationService : IHealthInformationService
    {
        public Task<ServiceResponse<List<LeadPromotion>>> GetHealthInformation(CancellationToken cToken)
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_HEALTH_INFORMATION, GatewayRequest.NoBody, cToken, JsonConvert.DeserializeObject<List<LeadPromotion>>);
        }

        public Task<ServiceResponse<LeadInteractionExtendedType>> UpdateHealthInformation(CancellationToken cToken, UpdateLeadPromotionObject healthObj)
        {
            return GatewayRequest.Send(HttpMethod.Put, URLConstants.PUT_HEALTH_INFORMATION, healthObj, cToken, JsonConvert.DeserializeObject<LeadInteractionExtendedType>);
        }
    }
}
