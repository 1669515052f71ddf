/*
 * Fetches pill shapes from a gateway endpoint, capped at a fixed result count, and caches the
 * parsed response in the shared data holder before returning its list. Each call builds a secured
 * GET against the environment's gateway URL, logs the status for analytics, and returns failures
 * from sending onward as an error response instead of throwing.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Threading;
using System.Net.Http;
using CrossCarrier.Model;
using Newtonsoft.Json;
using CrossCarrier.DataHolder;

namespace CrossCarrier.Services
{
	public class GtwyPillShapeService : IPillShapeService
	{
		HttpClient HttpClient { get; set; }
		int maxResults = 20;

		public GtwyPillShapeService()
		{
			HttpClient = new HttpClient(new ModernHttpClient.NativeMessageHandler());
			HttpClient.Timeout = new TimeSpan(0, 0, 15);
		}

		public async Task<ServiceResponse<List<PillShape>>> GetPillShapes(CancellationToken cToken)
		{
			string requestUri = URLConstants.GET_PILL_SHAPES_REQUEST + "?maxResults=" + maxResults;
			requestUri = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
			var httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, requestUri);
			APIUtilities.CreateSecuredHttpMessage(httpRequestMessage);

			try
			{
				var httpResponse = await HttpClient.SendAsync(httpRequestMessage, cToken).ConfigureAwait(false);
				// Recorded before the success check, so failed status codes are reported too.
				ServicesAnalytics.Instance.Add(new ReportService(httpResponse.StatusCode.ToString(), requestUri));
				await httpResponse.EnsureGatewaySuccess().ConfigureAwait(false);
				var responseBody = await httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
				var pillShapeResponse = JsonConvert.DeserializeObject<PillShapesResponse>(responseBody);
				DataHolder.DataHolder.Instance.PillShapes = pillShapeResponse;
				return new ServiceResponse<List<PillShape>>(pillShapeResponse.pillShape);
			}
			catch (Exception ex)
			{
				// Also catches the 15-second timeout, cancellation via the token, gateway errors
				// and JSON parsing failures.
				return new ServiceResponse<List<PillShape>>(ex);
			}
		}
	}
}
