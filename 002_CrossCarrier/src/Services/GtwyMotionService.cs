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
    /// Calls the plan's gateway for IMotionService, the way the other Gtwy* services do.
    /// </summary>
    public class GtwyMotionService : IMotionService
    {
        public Task<ServiceResponse<MotionDailyStepsResponse>> GetMotionDailyStepsInfo(string day, string month, string year, CancellationToken cToken)
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_MOTION_DAILY_STEPS_INFO + "?day=" + Uri.EscapeDataString(day ?? string.Empty) + "&month=" + Uri.EscapeDataString(month ?? string.Empty) + "&year=" + Uri.EscapeDataString(year ?? string.Empty), GatewayRequest.NoBody, cToken, JsonConvert.DeserializeObject<MotionDailyStepsResponse>);
        }

        public Task<ServiceResponse<MotionMonthlyStepsResponse>> GetMotionMonthlyStepsInfo(string month, string year, CancellationToken cToken)
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_MOTION_MONTHLY_STEPS_INFO + "?month=" + Uri.EscapeDataString(month ?? string.Empty) + "&year=" + Uri.EscapeDataString(year ?? string.Empty), GatewayRequest.NoBody, cToken, JsonConvert.DeserializeObject<MotionMonthlyStepsResponse>);
        }
    }
}
