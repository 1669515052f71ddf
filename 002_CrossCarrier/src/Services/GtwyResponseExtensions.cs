/*
 * Maps gateway failures that signal an invalid session to InvalidSessionException, and lets other
 * outcomes reach the standard status check.
 */
using System.Net.Http;
using System.Threading.Tasks;
using CrossCarrier.Exceptions;
using Newtonsoft.Json;

namespace CrossCarrier.Services
{
	public static class GtwyResponseExtensions
	{
		public async static Task<HttpResponseMessage> EnsureGatewaySuccess(this HttpResponseMessage message)
		{
			try
			{
				if (!message.IsSuccessStatusCode)
				{
					if (message.StatusCode == System.Net.HttpStatusCode.Forbidden || message.StatusCode == System.Net.HttpStatusCode.Unauthorized)
					{
						throw new InvalidSessionException();
					}
					var content = await message.Content.ReadAsStringAsync().ConfigureAwait(false);
					if (!string.IsNullOrEmpty(content))
					{
						var error = JsonConvert.DeserializeObject<GatewayError>(content, new JsonSerializerSettings()
						{
							Error = delegate (object sender, Newtonsoft.Json.Serialization.ErrorEventArgs args)
							{
								// Catch all JSON serialization exceptions
								args.ErrorContext.Handled = true;
							}
						});
						// Code 3.1 counts as an invalid session except in demo mode, where it
						// falls through to the status check below.
						if (error != null && error.Code == "3.1" && !AppSetup.IsDemo())
						{
							throw new InvalidSessionException();
						}
					}
				}
			}
			catch (System.Exception)
			{
				// Any failure in the try, such as a body read error, also becomes
				// InvalidSessionException.
				throw new InvalidSessionException();
			}
			// Other non-success codes throw HttpRequestException here. On success, the same
			// message is returned.
			return message.EnsureSuccessStatusCode();
		}
	}
}
