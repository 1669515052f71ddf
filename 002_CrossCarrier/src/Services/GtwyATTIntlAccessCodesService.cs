/*
 * Fetches the international access codes from the URL supplied by the environment manager, using a
 * client prepared by APIUtilities, and returns the response body as a stream; any exception is
 * wrapped in the returned ServiceResponse instead of being thrown.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace CrossCarrier.Services
{
	public class GtwyATTIntlAccessCodesService : IATTIntlAccessCodesService
	{
		public GtwyATTIntlAccessCodesService ()
		{
		}

		public async Task<ServiceResponse<Stream>> DownloadCodes ()
		{
			try {
				var httpClient = new HttpClient (new ModernHttpClient.NativeMessageHandler ());
				APIUtilities.CreateSecuredHttpClient (httpClient);
				string uri = EnvManager.Instance.Get_ATTIntl_Codes_URL ();

				HttpResponseMessage response = await httpClient.GetAsync (uri).ConfigureAwait (false);
				// The status is reported to analytics before the success check, so failed calls
				// are also recorded.
				ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(),uri));
				await response.EnsureGatewaySuccess ().ConfigureAwait(false);

				return new ServiceResponse<Stream> (await response.Content.ReadAsStreamAsync().ConfigureAwait(false));

			} catch (Exception ex) {
				return new ServiceResponse<Stream> (ex);
			}
		}
	}
}
