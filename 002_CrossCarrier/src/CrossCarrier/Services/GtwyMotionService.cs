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
        public async Task<ServiceResponse<MotionDailyStepsResponse>> GetMotionDailyStepsInfo(string day, string month, string year, CancellationToken cToken)
        {
            try
            {
                var requestUri = URLConstants.GET_MOTION_DAILY_STEPS_INFO + "?day=" + Uri.EscapeDataString(day ?? string.Empty) + "&month=" + Uri.EscapeDataString(month ?? string.Empty) + "&year=" + Uri.EscapeDataString(year ?? string.Empty);
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<MotionDailyStepsResponse>(JsonConvert.DeserializeObject<MotionDailyStepsResponse>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<MotionDailyStepsResponse>(ex);
            }
        }

        public async Task<ServiceResponse<MotionMonthlyStepsResponse>> GetMotionMonthlyStepsInfo(string month, string year, CancellationToken cToken)
        {
            try
            {
                var requestUri = URLConstants.GET_MOTION_MONTHLY_STEPS_INFO + "?month=" + Uri.EscapeDataString(month ?? string.Empty) + "&year=" + Uri.EscapeDataString(year ?? string.Empty);
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<MotionMonthlyStepsResponse>(JsonConvert.DeserializeObject<MotionMonthlyStepsResponse>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<MotionMonthlyStepsResponse>(ex);
            }
        }
    }
}
