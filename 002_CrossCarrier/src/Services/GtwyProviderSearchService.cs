/*
 * Queries a provider-search gateway over HTTP and turns its JSON into the app's search and detail
 * models, logging every call in a shared analytics list. A search builds a query string from the
 * node, product code, coordinates, paging values, optional zip and filters. If the gateway returns
 * an empty list, the search is repeated at wider radii before paging is decided. A detail lookup
 * takes the first location in the gateway's answer and copies it into a new details object. Each
 * HTTP response's status and URL is added to the ServicesAnalytics singleton, which groups
 * response codes by URL. Failures come back as an error ServiceResponse rather than being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CrossCarrier.HSID;
using System.Net.Http;
using CrossCarrier.Utilities;
using System.Threading;
using Newtonsoft.Json;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;

namespace CrossCarrier.Services
{
    public class GtwyProviderSearchService : IProviderSearchService
    {
        public GtwyProviderSearchService()
        {
        }

        public async Task<ServiceResponse<ProviderSearchResponse>> GetProviders(ProviderSearchNode searchNode, ProviderSearchLocationFilter locationFilter, int startIndex, int limit, ProviderSearchFilter filterObj, CancellationToken cToken)
        {
            try
            {
                HttpClient httpClient = new HttpClient();

                httpClient.DefaultRequestHeaders.Add("Accept", "application/json");
                httpClient.DefaultRequestHeaders.Add("apikey", EnvManager.Instance.ClientId());
                httpClient.DefaultRequestHeaders.Add("Authorization", $"Bearer {Hsid.Instance.accessToken}");
                httpClient.DefaultRequestHeaders.Add("Source", EnvManager.Instance.GetOIDCSource());
                httpClient.Timeout = TimeSpan.FromSeconds(30);
                // International and US searches are sent as Global; the remapped node is also what
                // the dental and medical checks below see.
                if (searchNode == ProviderSearchNode.InternationalSearch || searchNode == ProviderSearchNode.UnitedStatesSearch)
                {
                    searchNode = ProviderSearchNode.Global;
                }

				String prodCode = Configuration.SharedConfiguration.GetProductCode();

				// Dental searches use the user's dental network as the product code; this can be
				// null if no user is loaded.
				if (ProviderSearchUtilities.IsDentalSearch(searchNode))
				{
					prodCode = Configuration.SharedConfiguration.User?.DentalNetwork;
				}

				// Coordinates use the invariant culture so the decimal separator is always a dot,
				// for example 51.5 rather than "51,5" on a German device. The radius is left out
				// of this base so the retry loop can add its own.
				string url = URLConstants.GET_PROVIDER_SEARCH+ "?searchnode=" + searchNode + "&prodcode=" + prodCode + "&latitude=" + locationFilter.Latitude.ToString(System.Globalization.CultureInfo.InvariantCulture) + "&longitude=" + locationFilter.Longitude.ToString(System.Globalization.CultureInfo.InvariantCulture) + "&offset=" + startIndex + "&limit=" + limit;
                string url1 = url + "&radius=" + locationFilter.SearchRadius;

                if (locationFilter.ZipCode != null)
                {
                    url1 += ("&zip=" + locationFilter.ZipCode);
                }

                if (filterObj != null)
                {
                    url1 += filterObj.ConstructFilterQuery();
                }                    

				// Filters are joined before the gateway mapping and escaping, so spaces or other
				// reserved characters in the zip or filter text are escaped with the rest of the
				// URL.
				url1 = EnvManager.Instance.GetGatewayUrlForPath(url1);
				url1 = Uri.EscapeUriString(url1);

				var response = await httpClient.GetAsync(url1, cToken).ConfigureAwait(false);

                var analytics = ServicesAnalytics.Instance;
                // The call is recorded before the success check, so failed statuses also show up
                // in the analytics.
                analytics.Add(new ReportService(response.StatusCode.ToString(), url1));
                // If this throws, the catch at the end wraps the exception in the returned
                // ServiceResponse.
                await response.EnsureGatewaySuccess().ConfigureAwait(false);
                var responseString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                // NullValueHandling.Ignore leaves a property at its default when the JSON holds
                // null for it.
                ProviderSearchResponse providerSearchResponse = JsonConvert.DeserializeObject<ProviderSearchResponse>(responseString, new JsonSerializerSettings()
                {
                    Error = delegate (object sender, Newtonsoft.Json.Serialization.ErrorEventArgs args)
                    {
                        return;
                    },
                    NullValueHandling = NullValueHandling.Ignore
                });

				// A null providers list makes this comparison false, so only an explicit empty
				// list starts the wider-radius retries.
				if (providerSearchResponse != null && providerSearchResponse.providers?.Count < 1)
				{
					int searchRadius = locationFilter.SearchRadius;
					// The multiplier stays 4 while the base radius grows five-fold each round, and
					// stops once the product passes 100. For a radius of 5 the retries use 20,
					// then 100. For a radius of 1 they use 4, 20, then 100. A radius of 30 or of 0
					// gives no retries.
					int searchRadiusIncrementer = 4;

					while (searchRadius > 0 && searchRadiusIncrementer > 0 && (searchRadius * searchRadiusIncrementer) <= 100)
                    {
                        // Rebuilt from the base URL each round so earlier radius, zip and filter
                        // parts are not appended twice.
                        url1 = url + "&radius=" + (searchRadius * searchRadiusIncrementer);

                        if (locationFilter.ZipCode != null)
                        {
                            url1 += ("&zip=" + locationFilter.ZipCode);
                        }

                        if (filterObj != null)
                        {
                            url1 += filterObj.ConstructFilterQuery();
                        }

                        url1 = EnvManager.Instance.GetGatewayUrlForPath(url1);
                        url1 = Uri.EscapeUriString(url1);

                        response = await httpClient.GetAsync(url1, cToken).ConfigureAwait(false);

                        analytics.Add(new ReportService(response.StatusCode.ToString(), url1));
                        await response.EnsureGatewaySuccess().ConfigureAwait(false);
                        responseString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                        providerSearchResponse = JsonConvert.DeserializeObject<ProviderSearchResponse>(responseString, new JsonSerializerSettings()
                        {
                            Error = delegate (object sender, Newtonsoft.Json.Serialization.ErrorEventArgs args)
                            {
                                return;
                            },
                            NullValueHandling = NullValueHandling.Ignore
                        });

						// Stops at the first radius that finds any provider; later radii are not
						// tried.
						if (providerSearchResponse.providers.Count >= 1)
                        {
                            break;
                        }

                        searchRadius = searchRadius * 5;
                    }
                }


				// An empty body deserializes to null; an empty response object is returned in its
				// place.
				if (providerSearchResponse == null)
				{
					providerSearchResponse = new ProviderSearchResponse();
				}

				// A page shorter than the limit is the last one.
				if (providerSearchResponse != null && providerSearchResponse.providers?.Count < limit)
				{
					providerSearchResponse.hasMoreResults = false;
				}
				else
				{
					if (Configuration.SharedConfiguration.IsEandIUser() && ProviderSearchUtilities.IsMedicalSearch(searchNode) && startIndex + limit >= 250)
					{
						providerSearchResponse.hasMoreResults = false;
					}
					else
					{
						providerSearchResponse.hasMoreResults = true;
					}
				}
									

				return new ServiceResponse<ProviderSearchResponse>(providerSearchResponse);
            }
            catch (Exception e)
            {
                // Timeouts after 30 seconds, cancellation and gateway errors all end here, so
                // callers must check the ServiceResponse instead of catching.
                return new ServiceResponse<ProviderSearchResponse>(e);
            }
        }

		/// <summary>
		/// Get Provider Details From Gateway
		/// </summary>
		/// <param name="provider">Provider - Object</param>
        public async Task<ServiceResponse<SearchDetailsResponse>> GetProviderDetails(ProviderSearch provider, ProviderSearchNode searchNode, CancellationToken cToken)
        {
            // Unlike GetProviders, the node is sent as given, with no Global remapping. The result
            // is a fresh SearchDetails wrapped in a new SearchDetailsResponse, not the gateway's
            // own object.
            try
            {
                HttpClient httpClient = new HttpClient();
				
				httpClient.DefaultRequestHeaders.Add("Accept", "application/json");
                httpClient.DefaultRequestHeaders.Add("apikey", EnvManager.Instance.ClientId());
                // The bearer token is read at call time, so a refreshed token is used on the next
                // call.
                httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + Hsid.Instance.accessToken);
                httpClient.DefaultRequestHeaders.Add("Source", EnvManager.Instance.GetOIDCSource());

                httpClient.Timeout = TimeSpan.FromSeconds(30);

				String prodCode = Configuration.SharedConfiguration.GetProductCode();

				string url = URLConstants.GET_PROVIDER_SEARCH_DETAILS + "?providerId="+provider.providerId+"&searchnode="+searchNode+"&prodcode=" + prodCode;
				url = EnvManager.Instance.GetGatewayUrlForPath(url);
				url = Uri.EscapeUriString(url);

                var response = await httpClient.GetAsync(url, cToken).ConfigureAwait(false);

                var analytics = ServicesAnalytics.Instance;
                analytics.Add(new ReportService(response.StatusCode.ToString(), url));
                
				await response.EnsureGatewaySuccess().ConfigureAwait(false);

                var responseString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                
                var responseProvider = JsonConvert.DeserializeObject<SearchDetailsResponse>(responseString, new JsonSerializerSettings()
                {
                    Error = delegate (object sender, Newtonsoft.Json.Serialization.ErrorEventArgs args)
                    {
                        return;
                    },

                    NullValueHandling = NullValueHandling.Ignore
                });

                // Built even when the body fails to deserialize, so UpdateDetails below always
                // runs on it.
                SearchDetails internalProvdider = new SearchDetails();

				if (responseProvider != null)
				{
					if (responseProvider.locations != null && responseProvider.locations.Count > 0)
					{
						// Language lists split on commas only, without trimming, so "English,
						// Spanish" yields "English" and " Spanish".
						internalProvdider.LanguagesSpokenProvider = responseProvider.locations[0].LanguagesSpokenProvider.Split(',').ToList();
						internalProvdider.LanguagesSpokenStaff = responseProvider.locations[0].LanguagesSpokenStaff.Split(',').ToList();
						internalProvdider.LanguagesSpokenInterpreter = responseProvider.locations[0].LanguagesSpokenInterpreter.Split(',').ToList();
						internalProvdider.CulturalCompetency = responseProvider.locations[0].CulturalCompetency;
						if (!string.IsNullOrEmpty(responseProvider.locations[0].AccessibleIndicators))
						{
							internalProvdider.AccessibleIndicators = responseProvider.locations[0].AccessibleIndicators.Split(',').ToList();
						}
						// Only the first website is kept.
						if (responseProvider.locations[0].Websites != null && responseProvider.locations[0].Websites.Count > 0)
						{
							internalProvdider.ProviderWebsite = responseProvider.locations[0].Websites[0];
						}
						internalProvdider.MedicalLineInterpreter = responseProvider.locations[0].MedicalLineInterpreter;
						internalProvdider.PublicTransportationStop = responseProvider.locations[0].PublicTransportationStop;
					}

					// A missing providerInfo leaves ServicingCounties null.
					internalProvdider.ServicingCounties = responseProvider.providerInfo?.ServicingCounties;				
				}

				// Fills the rest of the details from the provider passed in and the search node.
				internalProvdider.UpdateDetails(provider, searchNode);

				var resultObject = new SearchDetailsResponse(internalProvdider);
				return new ServiceResponse<SearchDetailsResponse>(resultObject);
            }
            catch (Exception e)
            {
                return new ServiceResponse<SearchDetailsResponse>(e);
            }
        }

    }

    /// <summary>
    /// Process-wide list of HTTP call reports, grouped on demand into URL-to-status-code summaries.
    /// </summary>
    public class ServicesAnalytics
    {
        /// <summary>
        /// One lock object shared by Instance and Add.
        /// </summary>
        private static object syncRoot = new Object();
        private static volatile ServicesAnalytics sharedInstance;
        public List<ReportService> ReportedServices { get; set; }

        public static ServicesAnalytics Instance
        {
            get
            {
                // The lock is taken on every read, so two threads racing on first use still get
                // the same instance.
                lock (syncRoot)
                {
                    if (sharedInstance == null)
                    {
                        sharedInstance = Initialize();
                    }
                }
                return sharedInstance;
            }
        }

        public static ServicesAnalytics Initialize()
        {
            return new ServicesAnalytics();
        }

        public ServicesAnalytics()
        {
            ReportedServices = new List<ReportService>();
        }

        /// <summary>
        /// Works on a copy of the list. A single report with a null URL makes the whole result
        /// empty. Empty URLs are dropped, and the rest are sorted and deduplicated.
        /// </summary>
        public List<string> GetUniqueServicesByUrl()
        {
            List<ReportService> reportedServices = new List<ReportService>(ReportedServices);

            foreach (var item in reportedServices)
            {
                if (item.ServiceUrl == null)
                {
                    return new List<string>();
                }
            }
            var result = reportedServices
                .Where(c => c.ServiceUrl != "")
                .OrderBy(c => c.ServiceUrl).Select(c => c.ServiceUrl)
                .Distinct().ToList();
            return result;
        }

        public List<string> GetResponseCodesForServiceUrl(string ServiceUrl)
        {
            // Matches whole URLs, so the same endpoint called with a different radius or offset is
            // a separate key. Codes are listed newest first by TimeStamp.
            var result = ReportedServices.Where(c => c.ServiceUrl == ServiceUrl).OrderByDescending(c => c.TimeStamp).Select(c => c.HttpResponseCode).ToList();
            return result;
        }

        /// <summary>
        /// Keys come from the deduplicated URL list, so Add never meets a duplicate key.
        /// </summary>
        public Dictionary<string, List<string>> GetServicesDictionary()
        {
            Dictionary<string, List<string>> resultList = new Dictionary<string, List<string>>();
            foreach (var item in GetUniqueServicesByUrl())
            {
                resultList.Add(item, GetResponseCodesForServiceUrl(item));
            }
            return resultList;
        }

        /// <summary>
        /// Each URL gives one line, such as "url = X,    response codes = OK, NotFound", between
        /// start and end markers.
        /// </summary>
        public override string ToString()
        {
            string analyticsData = string.Empty;
            analyticsData += string.Format("\n\n  //////// Start Analytics\n\n");
            foreach (var item in GetServicesDictionary())
            {
                analyticsData += string.Format("url = {0},    response codes = {1} \n", item.Key, String.Join(", ", item.Value.ToArray()));
            }
            analyticsData += string.Format("\n  //////// End Analytics\n\n");

            return analyticsData;
        }

        public void Add(ReportService ReportedService)
        {
            lock (syncRoot) // services report from the thread pool at once
            {
                ReportedServices.Add(ReportedService);

                ToString();
            }
        }
    }

    /// <summary>
    /// One record per gateway call, stamped with local time when it is built; the timestamp orders
    /// the response codes above.
    /// </summary>
    public class ReportService
    {
        /// <summary>
        /// Filled from HttpStatusCode.ToString(), which gives the enum name, such as "OK", for
        /// known codes.
        /// </summary>
        public string HttpResponseCode { get; set; }
        /// <summary>
        /// Only the three-argument constructor sets this; the others leave it at 0.
        /// </summary>
        public int HttpStatusCode { get; set; }
        public string ServiceUrl { get; set; }
        public string ResponseBody { get; set; }
        public string SmSession { get; set; }
        public DateTime TimeStamp { get; }

        public ReportService()
        {
            TimeStamp = DateTime.Now;
        }

        public ReportService(string HttpResponseCode, string ServiceUrl)
        {
            TimeStamp = DateTime.Now;
            this.HttpResponseCode = HttpResponseCode;
            this.ServiceUrl = ServiceUrl;
        }

        public ReportService(string HttpResponseCode, string ServiceUrl, int HttpStatusCode)
        {
            TimeStamp = DateTime.Now;
            this.HttpResponseCode = HttpResponseCode;
            this.ServiceUrl = ServiceUrl;
            this.HttpStatusCode = HttpStatusCode;
        }
    }

}
