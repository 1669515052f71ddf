/*
 * Fetches the family-member list from the gateway, records the HTTP status for analytics, parses
 * the JSON body and caches it in the shared DataHolder singleton before returning it. Any failure,
 * including cancellation through the token, comes back as an error-carrying ServiceResponse rather
 * than a thrown exception.
 */
using System;
using ModernHttpClient;
using System.Threading.Tasks;
using System.Net.Http;
using System.Threading;
using Newtonsoft.Json;
using CrossCarrier.Model;
using CrossCarrier.DataHolder;

namespace CrossCarrier.Services
{
	public class GtwyFamilyService : IFamilyService
	{
		public GtwyFamilyService ()
		{

		}

		#region IFamilyService implementation

		public async Task<ServiceResponse<FamilyMemberResponse>> GetFamilyMembers (CancellationToken cToken)
		{
			HttpClient client = new HttpClient (new NativeMessageHandler ());
            APIUtilities.CreateSecuredHttpClient (client);

			var url = URLConstants.GET_FAMILY_MEMBERS;
			//env manager to get authenticate/non environment
			url = EnvManager.Instance.GetGatewayUrlForPath (url);
			try {
				var httpResponse = await client.GetAsync (url, cToken).ConfigureAwait (false);
				// Logged before the success check so that failing status codes are recorded too.
				ServicesAnalytics.Instance.Add(new ReportService(httpResponse.StatusCode.ToString(), url));
				await httpResponse.EnsureGatewaySuccess ().ConfigureAwait (false);
				var content = await httpResponse.Content.ReadAsStringAsync ().ConfigureAwait (false);

				var data = JsonConvert.DeserializeObject<FamilyMemberResponse> (content,
					new JsonSerializerSettings {
						Error = (sender, args) => {
						}
					});

				// Only reached on success, so a failed call never replaces the cached value.
				DataHolder.DataHolder.Instance.familyMemberResponseData = data;
				return new ServiceResponse<FamilyMemberResponse>(data);
			} catch (Exception ex) {
				return new ServiceResponse<FamilyMemberResponse> (ex);
			}
		}
		#endregion
	}
}
