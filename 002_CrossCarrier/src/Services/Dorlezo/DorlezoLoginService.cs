/*
 * Logs a user in to a remote service, either with a username and password or with a token, and
 * logs them out again. Each login replaces the shared cookie container and HttpClient, then posts
 * to the configured login URL. It reads the cookies the container captured and parses the XML body
 * as user info or, failing that, as an error response. A login succeeds only with both user info
 * and at least one cookie. Those cookies fetch claim options, and the result is mapped into a
 * configuration user. Logout reuses the current client and container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Authentication;
using System.Threading.Tasks;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Services.Dorlezo.Api;
using CrossCarrier.Services.Dorlezo.Api.Responses;
using CrossCarrier.Services.Dorlezo.Mappers;
using CrossCarrier.Utilities;

namespace CrossCarrier.Services.Dorlezo
{
	public class DorlezoLoginService : IDorlezoLoginService, ILogoutService
	{
		private readonly IDorlezoApiConfig _config;
		private readonly IDorlezoUserMapper _mapper;
		/// <summary>
		/// These two are not readonly because every login replaces them; Logout uses whichever pair
		/// the last login left behind.
		/// </summary>
		private CookieContainer _cookieContainer;
		private HttpClient _httpClient;
		private readonly IDorlezoClaimsApiClient _claimsApi;

		public DorlezoLoginService(IDorlezoApiConfig config, IDorlezoUserMapper mapper, IDorlezoClaimsApiClient claimsApi)
		{
			if (config == null)
			{
				throw new ArgumentNullException("config");
			}

			_mapper = mapper;
			_config = config;

			_cookieContainer = new CookieContainer();
			// With redirects off, a 3xx login response comes back as it is rather than being
			// followed.
			_httpClient = new HttpClient(new HttpClientHandler
			{
				CookieContainer = _cookieContainer,
				AllowAutoRedirect = false
			});
			_claimsApi = claimsApi;
		}

		public async Task<ServiceResponse<DorlezoConfigurationUser>> Login(string username, string password)
		{
			CookieCollection sessionCookie = null;

			// Reset the HttpClient to reset the CookieContainer
			_cookieContainer = new CookieContainer();
			// A fresh container means that cookies from an earlier session can never be counted as
			// this login's session cookie.
			_httpClient = new HttpClient(new HttpClientHandler
			{
				CookieContainer = _cookieContainer,
				AllowAutoRedirect = false
			});

			try
			{
				Uri loginUri = EnvManager.Instance.GetBelvenexUrlForPath(_config.LoginUri);

				var post = new FormUrlEncodedContent(new[]
				{
					new KeyValuePair<string, string>("user", username),
					new KeyValuePair<string, string>("pwd", password),
				});

				var response = await _httpClient.PostAsync(loginUri, post).ConfigureAwait(false);
				ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), loginUri.OriginalString));

				// The status has already been reported above. A non-2xx status, including a
				// redirect, throws here and is returned as a failed ServiceResponse by the catch
				// below.
				response.EnsureSuccessStatusCode();
				sessionCookie = GetCookie(loginUri, _config.SessionCookieNamePrefix);

				var result = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				DorlezoLoginResponse loginResponse;
				// Deserialization is tried as user info first; if that throws, the body is parsed
				// as an error response, and if that also throws, the outer catch wraps the
				// exception.
				try
				{
					loginResponse = new DorlezoLoginResponse(result.DeserializeXml<DorlezoLoginResponse.UserInfo>());
				}
				catch
				{
					loginResponse = new DorlezoLoginResponse(result.DeserializeXml<DorlezoLoginResponse.ErrorResponse>());
				}

				// Both checks matter. For example, parsed user info with zero cookies in the
				// container falls through to the error handling.
				if (loginResponse.User != null && sessionCookie?.Count > 0)
				{
					DorlezoClaimSummaryOptionsResponse claimsResponse = await _claimsApi.GetClaimOptions(sessionCookie).ConfigureAwait(false);
					return new ServiceResponse<DorlezoConfigurationUser>(_mapper.Map(loginResponse.User, sessionCookie, claimsResponse));
				}

				if (loginResponse.Error != null)
				{
					// Only the first error's text is used; with no error entries, the message is
					// empty.
					throw new AuthenticationException(loginResponse.Error.Errors?.FirstOrDefault()?.ErrorText ?? string.Empty);
				}

				throw new Exception("Unable to successfully login the user.");
			}
			catch (Exception ex)
			{
				return new ServiceResponse<DorlezoConfigurationUser>(ex);
			}
		}

		public async Task<ServiceResponse<DorlezoConfigurationUser>> LoginWithToken(string oAuthToken, string planSelections)
		{
			CookieCollection sessionCookie = null;

			// Reset the HttpClient to reset the CookieContainer
			_cookieContainer = new CookieContainer();
			_httpClient = new HttpClient(new HttpClientHandler
			{
				CookieContainer = _cookieContainer,
				AllowAutoRedirect = false
			});

			try
			{
				Uri loginUri = EnvManager.Instance.GetBelvenexUrlForPath(_config.LoginUri);

				// DefaultRequestHeaders apply to every request on this client, so a later Logout
				// on the same client sends them too.
				_httpClient.DefaultRequestHeaders.Add("Authorization", oAuthToken);
				_httpClient.DefaultRequestHeaders.Add("PlanSelections", planSelections);

				// No body is posted; the token and plan selections travel only in the headers.
				var response = await _httpClient.PostAsync(loginUri, null).ConfigureAwait(false);
				ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), loginUri.OriginalString));

				response.EnsureSuccessStatusCode();
				sessionCookie = GetCookie(loginUri, _config.SessionCookieNamePrefix);

				var result = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				DorlezoLoginResponse loginResponse;
				try
				{
					loginResponse = new DorlezoLoginResponse(result.DeserializeXml<DorlezoLoginResponse.UserInfo>());
				}
				catch
				{
					loginResponse = new DorlezoLoginResponse(result.DeserializeXml<DorlezoLoginResponse.ErrorResponse>());
				}

				if (loginResponse.User != null && sessionCookie?.Count > 0)
				{
					DorlezoClaimSummaryOptionsResponse claimsResponse = await _claimsApi.GetClaimOptions(sessionCookie).ConfigureAwait(false);
					return new ServiceResponse<DorlezoConfigurationUser>(_mapper.Map(loginResponse.User, sessionCookie, claimsResponse));
				}

				throw new Exception("Unable to successfully login the user.");
			}
			catch (Exception ex)
			{
				return new ServiceResponse<DorlezoConfigurationUser>(ex);
			}
		}

		private CookieCollection GetCookie(Uri uri, string cookieNamePrefix)
		{
			var cookies = _cookieContainer.GetCookies(uri);
			return cookies;
		}

		public async Task<bool> Logout(ConfigurationUser user)
		{
			// The cast runs outside the try, so a user of another type throws InvalidCastException
			// instead of returning false.
			var velnonoContext = (DorlezoConfigurationUser)user;
			try
			{
				Uri logoutUri = EnvManager.Instance.GetBelvenexUrlForPath(_config.LogoutUri);
				// The user's stored session cookies go into the shared container so the GET below
				// sends them.
				_cookieContainer.Add(logoutUri, velnonoContext.SessionCookie);

				HttpResponseMessage response = await _httpClient.GetAsync(logoutUri).ConfigureAwait(false);
				ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), logoutUri.OriginalString));

				var stringResponse = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				// The parsed Success flag is the result; any request or parse failure returns
				// false instead.
				return stringResponse.DeserializeXml<DorlezoLogoutResponse>().Success;
			}
			catch
			{
				return false;
			}
		}
	}
}
