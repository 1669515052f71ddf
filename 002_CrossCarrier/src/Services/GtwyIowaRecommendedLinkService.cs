/*
 * Downloads recommended links as JSON from the environment-configured URL and turns each top-level
 * property into a RecommendedLink titled by its key, with one vendor entry per child of its value.
 * One client with a 15-second timeout is built per instance and reused by every call; any failure,
 * including a failed gateway check or malformed JSON, comes back inside the ServiceResponse rather
 * than being thrown.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http;
using CrossCarrier.Model;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace CrossCarrier.Services
{
    public class GtwyIowaRecommendedLinkService : IIowaRecommendedLinkService
    {
        private HttpClient HttpClient { get; set; }
        public GtwyIowaRecommendedLinkService()
        {
            this.HttpClient = new HttpClient(new ModernHttpClient.NativeMessageHandler());
            this.HttpClient.Timeout = TimeSpan.FromSeconds(15);
        }


        
        #region IIowaRecommendedLinkService implementation

        public async Task<ServiceResponse<List<RecommendedLink>>> GetLinks()
        {
            var url = EnvManager.Instance.CandS_IOWA_RecommendedLinksUrl();

            var request = new HttpRequestMessage(HttpMethod.Get, url);
            try
            {
                // The status is recorded before the success check, so failed responses are counted
                // as well.
                var response = await this.HttpClient.SendAsync(request).ConfigureAwait(false);
                ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(),url));
                await response.EnsureGatewaySuccess().ConfigureAwait(false);

                List<RecommendedLink> links = new List<RecommendedLink>();
                var json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                var jRoot = JObject.Parse(json);
                foreach (KeyValuePair<string, JToken> pair in jRoot)
                {
                    var recommendLink = new RecommendedLink();
                    recommendLink.Title = pair.Key;
                    recommendLink.VendorLinks = new List<RecommendedLinkVendor>();
                    foreach (var child in pair.Value.Children())
                    {
                        // Every square bracket is stripped from the child's text before
                        // deserializing, so a child written as a one-element array such as [{...}]
                        // becomes a single object; brackets inside string values are removed too.
                        var childJson = child.ToString();
                        foreach(var word in new List<string>(){"[", "]"})
                        {
                            childJson = childJson.Replace(word, string.Empty);
                        }
                        var vendor = Newtonsoft.Json.JsonConvert.DeserializeObject<RecommendedLinkVendor>(childJson);
                        recommendLink.VendorLinks.Add(vendor);    
                    }
                    // Titles whose value has no children are dropped from the result.
                    if  (recommendLink.VendorLinks.Count > 0)
                        links.Add(recommendLink);
                }
                return new ServiceResponse<List<RecommendedLink>>(links);
            }
            catch(Exception ex)
            {
                return new ServiceResponse<List<RecommendedLink>>(ex);
            }
        }

        #endregion
    }
}
