/*
 * Loads care gaps from the gateway's HEDIS data. GetGapsInCare sends a secured GET with the
 * caller's cancellation token, logs the status to analytics and checks gateway success. It then
 * walks the JSON to body.hedisList and deserializes the hedisArrays of its first entry. Any
 * exception is returned inside a failed ServiceResponse.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using CrossCarrier.Enums;
using Newtonsoft.Json;
using System.Threading.Tasks;
using System.Threading;
using Newtonsoft.Json.Linq;
using System.IO;
using CrossCarrier.Model;
using ModernHttpClient;

namespace CrossCarrier.Services
{
    public class GtwyGapsInCareService : IGtwyGapsInCareService
    {
        //Medical Conditions
        public async Task<ServiceResponse<List<GapsInCare>>> GetGapsInCare (CancellationToken cToken)
        {
            String unformattedUrl = URLConstants.CandSGapsInCareUrl;
            unformattedUrl = EnvManager.Instance.GetGatewayUrlForPath (unformattedUrl);
            var client = new HttpClient(new NativeMessageHandler());
            var message = new HttpRequestMessage(HttpMethod.Get, unformattedUrl);
            message.CreateSecuredHttpMessage();
            try
            {
                // ConfigureAwait(false) lets the rest of the method resume off the caller's
                // context.
                var response = await client.SendAsync(message, cToken).ConfigureAwait(false);
                ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(),unformattedUrl));
                await response.EnsureGatewaySuccess();

                var responseBody = await response.Content.ReadAsStringAsync();

                // Starts empty, so a response with an empty hedisList yields a successful, empty
                // list.
                List<GapsInCare> gapsInCare = new List<GapsInCare>();
                JObject result = JObject.Parse(responseBody);
                // Only the first hedisList entry is read. If body or hedisList is missing, the
                // indexing throws and the catch reports the exception.
                if( result["body"]["hedisList"].First != null) {
                    JToken arrayContent = result["body"]["hedisList"].First;

                    gapsInCare = JsonConvert.DeserializeObject<List<GapsInCare>>(arrayContent["hedisArrays"].ToString (), new JsonSerializerSettings(){
                        Error = delegate (object sender, Newtonsoft.Json.Serialization.ErrorEventArgs args)
                        {
                        }
                    });
                }
                return new ServiceResponse<List<GapsInCare>>(gapsInCare);
            }
            catch (Exception ex)
            {
                return new ServiceResponse<List<GapsInCare>>(ex);
            }
        }
    }
}
