/*
 * Calls the gateway's work box endpoints to create a work box, step forward with a step response
 * and step back, and fetches the symptoms list. Every call resolves its path through EnvManager,
 * builds its own HttpClient on a NativeMessageHandler, and lets APIUtilities secure the request
 * before anything is sent. The POST calls send a JSON object built only from the arguments that
 * are not null. The response body is read before the gateway success check. Every outcome,
 * including a thrown exception, comes back wrapped in a ServiceResponse rather than thrown to the
 * caller.
 */
using CrossCarrier.JalteVex.Model;
using ModernHttpClient;
using System;
using System.Net.Http;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Text;

namespace CrossCarrier.Services
{
	/// <summary>
	/// Holds no fields, so no state is shared between calls and the methods can be called in any
	/// order.
	/// </summary>
	public class GtwyJalteVexService : IAskMayoService
	{
		#region Constructors

		public GtwyJalteVexService ()
		{
		}

		#endregion

		#region Public method

		/// <summary>
		/// Creates a work box that carries the algorithm id along with assessment, age and gender
		/// values.
		/// </summary>
		public async Task<ServiceResponse<string>> CreateWorkBox (CancellationToken cToken,string algoId, string assessmentFor,string age,string gender)
		{
			try 
			{
				var postUrl = URLConstants.POST_CREATE_WORKBOX;
				postUrl = EnvManager.Instance.GetGatewayUrlForPath(postUrl);
				using (var httpClient = new HttpClient (new NativeMessageHandler ()))
				using (var httpRequest = new HttpRequestMessage (HttpMethod.Post ,postUrl)) {
					APIUtilities.CreateSecuredHttpMessage (httpRequest);
					Dictionary<string, object> postDataArray = new Dictionary<string, object> ();
					// A null argument leaves its key out of the body rather than sending a JSON
					// null. For example, algoId "A1" with all the others null serializes to
					// {"apAlgoritmId":"A1"}.
					if (algoId != null) {
						postDataArray.Add ("apAlgoritmId", algoId);
					}
					if (assessmentFor != null) {
						postDataArray.Add ("assessmentFor", assessmentFor);
					}
					if (age != null) {
						postDataArray.Add ("age", age);
					}
					if (gender != null) {
						postDataArray.Add ("gender", gender);
					}

					string content = JsonConvert.SerializeObject (postDataArray);

					// StringContent sets a text/plain type with a UTF-8 charset. Replacing only
					// MediaType on the next line keeps that charset, so the header becomes
					// application/json; charset=utf-8.
					httpRequest.Content = new StringContent (content, Encoding.UTF8);
					httpRequest.Content.Headers.ContentType.MediaType = "application/json";
					// A request that runs past one minute throws, and the catch below returns that
					// exception inside the ServiceResponse.
					httpClient.Timeout = TimeSpan.FromMinutes (1);
					var response = await httpClient.SendAsync (httpRequest);
					// The body is read before EnsureGatewaySuccess is awaited. If that check
					// throws, the text already read is dropped and the exception is what gets
					// returned.
					var responseContent = await response.Content.ReadAsStringAsync ().ConfigureAwait (false);
					await response.EnsureGatewaySuccess ().ConfigureAwait (false);
					return new ServiceResponse<string> (responseContent);
				}
			} catch (Exception ex) {
				// Any failure, whether in URL lookup, sending, reading or the success check, is
				// turned into an error ServiceResponse instead of propagating.
				return new ServiceResponse<string> (ex);
			}
		}

		/// <summary>
		/// Same request as the longer overload, but the body can hold only the algorithm id.
		/// </summary>
		public async Task<ServiceResponse<string>> CreateWorkBox (CancellationToken cToken, string algoId)
		{
			try {
				var postUrl = URLConstants.POST_CREATE_WORKBOX;
				postUrl = EnvManager.Instance.GetGatewayUrlForPath (postUrl);
				using (var httpClient = new HttpClient (new NativeMessageHandler ()))
				using (var httpRequest = new HttpRequestMessage (HttpMethod.Post, postUrl)) {
					APIUtilities.CreateSecuredHttpMessage (httpRequest);
					Dictionary<string, object> postDataArray = new Dictionary<string, object> ();
					if (algoId != null) {
						postDataArray.Add ("apAlgoritmId", algoId);
					}
					string content = JsonConvert.SerializeObject (postDataArray);

					httpRequest.Content = new StringContent (content, Encoding.UTF8);
					httpRequest.Content.Headers.ContentType.MediaType = "application/json";
					httpClient.Timeout = TimeSpan.FromMinutes (1);
					var response = await httpClient.SendAsync (httpRequest);
					var responseContent = await response.Content.ReadAsStringAsync ().ConfigureAwait (false);
					await response.EnsureGatewaySuccess ().ConfigureAwait (false);
					return new ServiceResponse<string> (responseContent);
				}
			} catch (Exception ex) {
				return new ServiceResponse<string> (ex);
			}
		}

		/// <summary>
		/// Advances the work box by posting its id together with the step's JSON response text.
		/// Either key is left out when its argument is null.
		/// </summary>
		public async Task<ServiceResponse<string>> GetNext (CancellationToken cToken, string workBoxId, string resultResponse)
		{
			try {
				var postUrl = URLConstants.POST_NEXT_WORKBOX;
				postUrl = EnvManager.Instance.GetGatewayUrlForPath (postUrl);
				using (var httpClient = new HttpClient (new NativeMessageHandler ()))
				using (var httpRequest = new HttpRequestMessage (HttpMethod.Post, postUrl)) {
					APIUtilities.CreateSecuredHttpMessage (httpRequest);
					Dictionary<string, object> postDataArray = new Dictionary<string, object> ();
					if (workBoxId != null) {
						postDataArray.Add ("apWorkboxId", workBoxId);
					}
					if (resultResponse != null) {
						postDataArray.Add ("stepJsonResponse", resultResponse);
					}
					string content = JsonConvert.SerializeObject (postDataArray);

					httpRequest.Content = new StringContent (content, Encoding.UTF8);
					httpRequest.Content.Headers.ContentType.MediaType = "application/json";
					httpClient.Timeout = TimeSpan.FromMinutes (1);
					var response = await httpClient.SendAsync (httpRequest);
					var responseContent = await response.Content.ReadAsStringAsync ().ConfigureAwait (false);
					await response.EnsureGatewaySuccess ().ConfigureAwait (false);
					return new ServiceResponse<string> (responseContent);
				}
			} catch (Exception ex) {
				return new ServiceResponse<string> (ex);
			}
		}

		/// <summary>
		/// Steps the work box back and sends only its id.
		/// </summary>
		public async Task<ServiceResponse<string>> GetPrevious (CancellationToken cToken, string workBoxId)
		{
			try {
				var postUrl = URLConstants.POST_PREVIOUS_WORKBOX;
				postUrl = EnvManager.Instance.GetGatewayUrlForPath (postUrl);
				using (var httpClient = new HttpClient (new NativeMessageHandler ()))
				using (var httpRequest = new HttpRequestMessage (HttpMethod.Post, postUrl)) {
					APIUtilities.CreateSecuredHttpMessage (httpRequest);
					Dictionary<string, object> postDataArray = new Dictionary<string, object> ();
					if (workBoxId != null) {
						postDataArray.Add ("apWorkboxId", workBoxId);
					}
					string content = JsonConvert.SerializeObject (postDataArray);

					httpRequest.Content = new StringContent (content, Encoding.UTF8);
					httpRequest.Content.Headers.ContentType.MediaType = "application/json";
					httpClient.Timeout = TimeSpan.FromMinutes (1);
					var response = await httpClient.SendAsync (httpRequest);
					var responseContent = await response.Content.ReadAsStringAsync ().ConfigureAwait (false);
					await response.EnsureGatewaySuccess ().ConfigureAwait (false);
					return new ServiceResponse<string> (responseContent);
				}
			} catch (Exception ex) {
				return new ServiceResponse<string> (ex);
			}
		}

		/// <summary>
		/// Unlike the POST methods, this GET sends no body and passes the caller's token to
		/// SendAsync, so a cancellation surfaces as an exception that the catch returns.
		/// </summary>
		public async Task<ServiceResponse<SymptomsResponseObject>> GetSymptoms (CancellationToken cToken)
		{
			var url = string.Empty;
			try {
				url = URLConstants.GET_SYMPTOMSLIST;
				url = EnvManager.Instance.GetGatewayUrlForPath (url);
				using (var httpClient = new HttpClient (new NativeMessageHandler ()))
				using (var httpRequest = new HttpRequestMessage (HttpMethod.Get, url)) 
				{
					APIUtilities.CreateSecuredHttpMessage (httpRequest);
					var response = await httpClient.SendAsync (httpRequest, cToken);

					// Records the status code and the resolved URL before the success check, so
					// failed responses are reported as well.
					ServicesAnalytics.Instance.Add (new ReportService (response.StatusCode.ToString (), url));
					var responseString = await response.Content.ReadAsStringAsync ();
					await response.EnsureGatewaySuccess ();
					// Parses the body into SymptomsResponseObject with a serializer Error callback
					// attached. A deserialization exception is still caught below and returned.
					return new ServiceResponse<SymptomsResponseObject> (JsonConvert.DeserializeObject<SymptomsResponseObject> (responseString, new JsonSerializerSettings () { Error = (sender,args) => { } }));
				}
			} catch (Exception ex) {
				return new ServiceResponse<SymptomsResponseObject> (ex);
			}
		}
		#endregion
	}
}
