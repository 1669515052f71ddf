/*
 * Fetches up to maxResults pill colors from the gateway, stores the whole parsed response on the
 * shared DataHolder singleton and returns the color list inside a ServiceResponse. One HttpClient
 * with a 15-second timeout is created per service instance and reused on every call. URL building
 * sits inside the try too, so any failure comes back as a response status instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using ModernHttpClient;
using Newtonsoft.Json;
using CrossCarrier.Model;
using CrossCarrier.Utilities;
using CrossCarrier.Exceptions;
using CrossCarrier.DataHolder;

namespace CrossCarrier.Services
{
	public class GtwyPillColorService : IPillColorService
    {
        private HttpClient HttpClient { get; set; }
        /// <summary>
        /// Sent as the query value, which gives "?maxResults=20".
        /// </summary>
        int maxResults = 20;

        public GtwyPillColorService()
        {
            HttpClient = new HttpClient(new NativeMessageHandler());
            HttpClient.Timeout = new TimeSpan(0, 0, 15);
        }

        public async Task<ServiceResponse<List<PillColor>>> GetPillColors(CancellationToken cToken)
        {
			try
            {
                var pillColorsEndpoint = URLConstants.GET_PILL_COLORS_REQUEST + "?maxResults=" + maxResults.ToString();
				pillColorsEndpoint = EnvManager.Instance.GetGatewayUrlForPath(pillColorsEndpoint);
				var request = new HttpRequestMessage(HttpMethod.Get, pillColorsEndpoint);
                APIUtilities.CreateSecuredHttpMessage(request);

                // The caller's token is passed through, so cancelling it aborts the request and
                // the call returns an Error.
                var response = await HttpClient.SendAsync(request, cToken).ConfigureAwait(false);
                await response.EnsureGatewaySuccess().ConfigureAwait(false);
                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                var pillColorsResponse = JsonConvert.DeserializeObject<PillColorResponse>(content);
                // The cache is updated before the list is returned; a null body leaves null here
                // and then fails on the next line, which returns an Error.
                DataHolder.DataHolder.Instance.PillColors = pillColorsResponse;
                return new ServiceResponse<List<PillColor>>(pillColorsResponse.pillColor);
            }
            catch (Exception ex)
            {
                return new ServiceResponse<List<PillColor>>(ex);
            }
        }
    }
}
