/*
 * Holds static helpers for talking to the gateway and for small conversions. FaxIdCard and
 * GetFinancialBalanceAPI each build their own client, map their path through EnvManager to a
 * gateway URL, post, and turn any exception into false or null. The extension methods add
 * client_id and Accept headers; the secured ones also add the Hsid bearer token and Source. The
 * rest parse enums, Base64-encode text and order health records by date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http.Headers;
using CrossCarrier.Model;
using CrossCarrier.HSID;
using ModernHttpClient;
using CrossCarrier.Models;

namespace CrossCarrier
{
	public static class APIUtilities
	{
		
		
		public static async Task<bool> FaxIdCard (string faxNumber, byte[] idCardFront,
		                                          byte[] idCardBack){
			
			var bytes_dt_certificate = new ByteArrayContent (idCardFront);
			bytes_dt_certificate.Headers.ContentType = MediaTypeHeaderValue.Parse ("image/jpeg");
			var bytes_hax_certificate = new ByteArrayContent (idCardBack);
			bytes_hax_certificate.Headers.ContentType = MediaTypeHeaderValue.Parse ("image/jpeg");
			// Each call builds its own client on the native handler, so no headers or timeout are
			// shared with clients prepared by the extension methods below.
			var _httpClient = new HttpClient (new NativeMessageHandler ());
			var multiFormContent = new MultipartFormDataContent ();
			multiFormContent.Add (bytes_dt_certificate, "Front",
			                      "fontOfCard.jpg");
			multiFormContent.Add (bytes_hax_certificate, "Back",
			                      "backOfCard.jpg");
			// The fax number is joined onto the query string as given, before the path is mapped
			// to the gateway host.
			String url = URLConstants.FAX_URL + "?faxNo=" + faxNumber;
			url = EnvManager.Instance.GetGatewayUrlForPath (url);
			try {
				var response = await _httpClient.PostAsync (url, multiFormContent).ConfigureAwait(false);
				return response.IsSuccessStatusCode;
			}catch (Exception e) {
				// A network failure reports false, the same as a non-success status code.
				return false;
			}
		}


		public static async Task<JObject> GetFinancialBalanceAPI(FinancialBalanceMemberInfo fbMemberInfo){
			var client = new HttpClient();
			client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
			String fbMemberInfoJson = JsonConvert.SerializeObject(fbMemberInfo);
			String pUrl = URLConstants.GET_HSA_HRA_FSA__URL;
			pUrl = EnvManager.Instance.GetGatewayUrlForPath(pUrl);
			try {
				var response = await client.PostAsync(pUrl, new StringContent(fbMemberInfoJson, Encoding.UTF8, "application/json")).ConfigureAwait(false);
				if(response.IsSuccessStatusCode){
					var responseStr = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
					return JObject.Parse(responseStr);
				}
				// Callers get null both for a non-success status and, through the catch, for a
				// failed request or a body that is not a JSON object.
				return null;

			   } catch(Exception e) {
					return null;
			  }
		}

		public static T ParseEnum<T>(string value, T defaultValue) where T : struct
		{
			try{
				T result;
				// Matching ignores case; a null or unmatched value returns defaultValue, e.g.
				// ParseEnum("RED", Color.Blue) yields Color.Red when Red is defined.
				return Enum.TryParse(value, true, out result) ? result : defaultValue;
				}catch(Exception e ){
					return defaultValue;
				}
		}

		public static T ToEnum<T>(string str)
		{
			// Matching is case-sensitive and throws on an unknown or null name, unlike ParseEnum.
			return (T)Enum.Parse(typeof(T), str);
		}

		public static string Base64Encode(string plainText)
		{
			if (!string.IsNullOrEmpty(plainText))
			{
				var plainTextBytes = Encoding.UTF8.GetBytes(plainText);
				return System.Convert.ToBase64String(plainTextBytes);
			}

			// Null or empty input gives null, not an empty string; "hi" encodes to "aGk=".
			return null;
		}

		public static void CreateSecuredHttpMessage(this HttpRequestMessage httpMessage)
		{
			httpMessage.Headers.Add("Accept", "application/json");
			httpMessage.Headers.Add("client_id", EnvManager.Instance.ClientId());
			httpMessage.Headers.Add("PlanSelections", Hsid.Instance.PlanSelectionBase64);
			// The token is read once, at call time, so a message built before a token refresh
			// keeps the old one.
			httpMessage.Headers.Add("Authorization", "Bearer " + Hsid.Instance.accessToken);
			httpMessage.Headers.Add("Source",EnvManager.Instance.GetOIDCSource());
		}
		public static void CreateUnsecuredHttpMessage(this HttpRequestMessage httpMessage)
		{
			httpMessage.Headers.Add("Accept", "application/json");
			httpMessage.Headers.Add("client_id", EnvManager.Instance.ClientId());
		}
		/// <summary>
		/// Call this once per client: default headers are added, not replaced, and the token stays
		/// fixed for the client's lifetime.
		/// </summary>
		public static void CreateSecuredHttpClient(this HttpClient httpClient)
		{
		    httpClient.DefaultRequestHeaders.Add("Accept", "application/json");
		    httpClient.DefaultRequestHeaders.Add("client_id", EnvManager.Instance.ClientId());
            httpClient.DefaultRequestHeaders.Add("PlanSelections",Hsid.Instance.PlanSelectionBase64);
			// Requests on this client fail with a cancellation once 15 seconds pass.
			httpClient.Timeout = TimeSpan.FromSeconds(15);
			httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + Hsid.Instance.accessToken);
			httpClient.DefaultRequestHeaders.Add("Source",EnvManager.Instance.GetOIDCSource());
		}

		public static void CreateSecuredHttpCLientForGlobalLocationUpdates(this HttpClient httpClient)
		{
			httpClient.DefaultRequestHeaders.Add("client_id", EnvManager.Instance.ClientId());
			httpClient.DefaultRequestHeaders.Add("Accept", "application/json");
			// Content-type is a content header, so Add would reject it on request headers.
			httpClient.DefaultRequestHeaders.TryAddWithoutValidation("Content-type", "application/json");
			httpClient.Timeout = TimeSpan.FromSeconds(15);
			httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + Hsid.Instance.accessToken);
			httpClient.DefaultRequestHeaders.Add("Source",EnvManager.Instance.GetOIDCSource());

		}

		public static void CreateUnsecuredHttpClient(this HttpClient httpClient)
		{
			httpClient.DefaultRequestHeaders.Add("Accept", "application/json");
			httpClient.DefaultRequestHeaders.Add("client_id", EnvManager.Instance.ClientId());
			httpClient.Timeout = TimeSpan.FromSeconds(15);
		}

		public static List<HealthRecord> BuildSortedList(List<HealthRecord> healthRecordsToSort)
		{
			try {
				List<HealthRecord> list = healthRecordsToSort.ToList ();
				list.Sort (delegate(HealthRecord pair1, HealthRecord pair2) {
					return String.Compare (pair1.Date, pair2.Date, StringComparison.OrdinalIgnoreCase);
				});
				// OrderByDescending is stable, so records with the same parsed date keep the
				// ascending string order from the Sort above. A null list or an unparsable Date
				// yields an empty list.
				return list.OrderByDescending (item => DateTime.Parse (item.Date)).ToList ();

			} catch (Exception e) {
				return new List<HealthRecord> ();
			}
		}

	}
}
