/*
 * Fetches global intelligence topics for a country and downloads reports, picking medical or
 * security gateway endpoints from a type string. Each call builds its own HttpClient with a native
 * handler and secures it through APIUtilities. It then records the HTTP status in
 * ServicesAnalytics before checking for gateway success. Failures raised inside the try blocks
 * come back as a ServiceResponse carrying the exception rather than being thrown.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using CrossCarrier.Model;
using ModernHttpClient;
using Newtonsoft.Json;

namespace CrossCarrier.Services
{
    public class GtwyGlobalIntelligenceContentService : IGlobalIntelligenceContentService
    {
        /// <summary>
        /// Only an exact, case-sensitive match with this value selects the medical endpoints; every
        /// other type string, not just the security value, falls through to the security URLs.
        /// </summary>
        const string REPORT_TYPE_MEDICAL = "medical";
        const string REPORT_TYPE_SECURITY = "security";

        public GtwyGlobalIntelligenceContentService()
        {
        }

        #region Network Service

        public async Task<ServiceResponse<GlobalIntelligenceContentEntity>> GetTopics(string type, string countryId)
        {
            // A fresh client per call, so headers set by CreateSecuredHttpClient never carry over
            // between requests.
            var httpClient = new System.Net.Http.HttpClient(new NativeMessageHandler());
            APIUtilities.CreateSecuredHttpClient(httpClient);

            var url = "";
            // This comparison runs before the try, so a null type throws NullReferenceException
            // out of the returned task instead of becoming an error response.
            if (type.Equals(REPORT_TYPE_MEDICAL))
            {
                // countryId is concatenated as-is with no separator or encoding, so the configured
                // base URL must already end where the id belongs.
                url = EnvManager.Instance.GlobalIntelligence_Medical_Topics_URL() + countryId;
            }
            else
            {
                url = EnvManager.Instance.GlobalIntelligence_Security_Topics_URL() + countryId;
            }

            try
            {
                var responseBody = await httpClient.GetAsync(url).ConfigureAwait(false);
                // Logged before the success check so that failed statuses are recorded too.
                ServicesAnalytics.Instance.Add(new ReportService(responseBody.StatusCode.ToString(), url));

                await responseBody.EnsureGatewaySuccess().ConfigureAwait(false);

                var responseString = await responseBody.Content.ReadAsStringAsync().ConfigureAwait(false);

                var parsedResponse = JsonConvert.DeserializeObject<GlobalIntelligenceContentResponse>(responseString,
                                                                                new JsonSerializerSettings
                                                                                {
                                                                                    Error = delegate (object sender, Newtonsoft.Json.Serialization.ErrorEventArgs args)
                                                                                    {
                                                                                    }
                                                                                });
                // A body that deserializes to null makes this throw NullReferenceException, which
                // the catch below turns into an error response like any other failure.
                if (parsedResponse.IsSuccess)
                {
                    return new ServiceResponse<GlobalIntelligenceContentEntity>(parsedResponse.Entity);
                }
                else
                {
                    // The raw body goes into the message so the caller's error response shows what
                    // the gateway actually returned.
                    throw new Exception("Unsuccessful Response: " + responseString);
                }
            }
            catch (Exception e)
            {
                return new ServiceResponse<GlobalIntelligenceContentEntity>(e);
            }
        }

        /// <summary>
        /// Posts the caller's JSON unchanged and hands back the response body as a stream, which
        /// the caller then owns and reads the report from.
        /// </summary>
        public async Task<ServiceResponse<Stream>> DownloadReport(string type, string jsonBody)
        {
            var httpClient = new System.Net.Http.HttpClient(new NativeMessageHandler());
            APIUtilities.CreateSecuredHttpClient(httpClient);


            var url = "";
            if (type.Equals(REPORT_TYPE_MEDICAL))
            {
                url = EnvManager.Instance.GlobalIntelligence_Medical_DownloadReport_URL();
            }
            else
            {
                url = EnvManager.Instance.GlobalIntelligence_Security_DownloadReport_URL();
            }

            try
            {
                // A null jsonBody makes StringContent throw inside the try, so it also surfaces as
                // an error response.
                var content = new StringContent(jsonBody, Encoding.UTF8, "application/json");
                var responseBody = await httpClient.PostAsync(url, content).ConfigureAwait(false);
                ServicesAnalytics.Instance.Add(new ReportService(responseBody.StatusCode.ToString(), url));

                await responseBody.EnsureGatewaySuccess().ConfigureAwait(false);

                return new ServiceResponse<Stream>(await responseBody.Content.ReadAsStreamAsync().ConfigureAwait(false));
            }
            catch (Exception e)
            {
                return new ServiceResponse<Stream>(e);
            }
        }
        #endregion
    }
}
