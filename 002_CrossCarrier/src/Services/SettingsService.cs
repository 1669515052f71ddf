/*
 * Downloads the EULA and privacy-policy texts as JSON content documents, each with a fresh
 * HttpClient that asks for JSON, and returns the chosen field with HTML entities decoded. Both
 * methods log the status code to analytics before checking success, and they turn every exception
 * into an error ServiceResponse.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net;
using ModernHttpClient;

namespace CrossCarrier.Services
{
	public class SettingsService : ISettingsService
	{
		public SettingsService ()
		{
		}

		#region ISettingsService implementation

		public async Task<ServiceResponse<string>> GetEula ()
		{
            HttpClient client = new HttpClient(new NativeMessageHandler());
            client.DefaultRequestHeaders.Add("Accept", "application/json");

            string url = "http://content-test.example/content/xcm/ei/eula/_jcr_content.data.json";
            try
            {
                var httpResponse = await client.GetAsync(url).ConfigureAwait(false);
                // Recorded ahead of the success check so that non-success responses reach
                // analytics as well.
                ServicesAnalytics.Instance.Add(new ReportService(httpResponse.StatusCode.ToString(), url));
                await httpResponse.EnsureGatewaySuccess().ConfigureAwait(false);

                var content = await httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);

                var darra_data = JsonConvert.DeserializeObject<EULA>(content,
                    new JsonSerializerSettings
                    {
                    Error = (sender, args) =>
                    {
                    }
                });

				// If the body deserializes to null, reading eula throws and the catch below
				// returns that as an error response; HtmlDecode turns entity text such as
				// &lt;p&gt; back into <p>.
				return new ServiceResponse<string>(WebUtility.HtmlDecode(darra_data.eula));
			} catch (Exception ex) {
				return new ServiceResponse<string> (ex);
			}
		}

		public async Task<ServiceResponse<string>> GetPrivacyPolicy ()
		{
            HttpClient client = new HttpClient(new NativeMessageHandler());
            client.DefaultRequestHeaders.Add("Accept", "application/json");

            string url = "http://content-test.example/content/xcm/ei/privacy/_jcr_content.data.json";
            try
            {
                var httpResponse = await client.GetAsync(url).ConfigureAwait(false);
                ServicesAnalytics.Instance.Add(new ReportService(httpResponse.StatusCode.ToString(), url));
                await httpResponse.EnsureGatewaySuccess().ConfigureAwait(false);

                var content = await httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);

                var darra_data = JsonConvert.DeserializeObject<PRIVACY_POLICY>(content,
                    new JsonSerializerSettings
                    {
                    Error = (sender, args) =>
                    {
                    }
                });

				// Same path as the EULA, except the text is read from the expat property.
				return new ServiceResponse<string>(WebUtility.HtmlDecode(darra_data.expat));
			} catch (Exception ex) {
				return new ServiceResponse<string> (ex);
			}
		}

		#endregion

		/// <summary>
		/// Maps only the eula property of the response; other JSON properties are skipped during
		/// deserialization.
		/// </summary>
		public class EULA {
			[JsonProperty(PropertyName = "eula")]
			public string eula { get; set; }
		}

		/// <summary>
		/// Counterpart for the privacy document, which carries its text under expat.
		/// </summary>
		public class PRIVACY_POLICY {
			[JsonProperty(PropertyName = "expat")]
			public string expat { get; set; }
		}
	}
}
