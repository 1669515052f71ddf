/*
 * Builds provider-search requests, sends them to a remote XML service and parses the XML replies.
 * Each public search method turns the caller's location and first filter section into a
 * DorlezoProviderSearchFilter with fixed search and type codes, then hands it to DoSearch.
 * DoSearch serializes the filter with GetSearchRequestXml, posts it as a form field and
 * deserializes the reply; GetSearchMeta instead issues a GET to the same URL. Every request shares
 * one HttpClient and one CookieContainer, and the caller's session cookies are added to that
 * container before each call. Each response status is recorded in ServicesAnalytics before
 * EnsureSuccessStatusCode gets a chance to throw.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Text;
using System.Globalization;
using System.Linq;
using CrossCarrier.Model;
using CrossCarrier.Services.Dorlezo.Api.Responses;
using CrossCarrier.Utilities;

namespace CrossCarrier.Services.Dorlezo.Api
{
	public class DorlezoProviderSearchApiClient : IDorlezoProviderSearchApiClient
	{
		private readonly IDorlezoApiConfig _config;
		/// <summary>
		/// Wired into the handler below, so cookies added here are sent by _httpClient; cookies
		/// from earlier calls stay in it for the life of this instance.
		/// </summary>
		private readonly CookieContainer _cookieContainer;
		private readonly HttpClient _httpClient;

		public DorlezoProviderSearchApiClient(IDorlezoApiConfig config)
		{
			if (config == null)
			{
				throw new ArgumentNullException("config");
			}

			_config = config;
			_cookieContainer = new CookieContainer();
			// With redirects turned off, a 3xx reply is returned as is, and the following
			// EnsureSuccessStatusCode call then throws on it because it is not a 2xx status.
			_httpClient = new HttpClient(new HttpClientHandler { CookieContainer = _cookieContainer, AllowAutoRedirect = false });
		}

		/// <summary>
		/// Sends a GET with no search payload to the provider-search URL and deserializes the XML
		/// body into the meta response.
		/// </summary>
		public async Task<DorlezoProviderSearchMetaResponse> GetSearchMeta(CookieCollection sessionCookie)
		{
            var providerSearchUri = _config.ProviderSearchUri;
            var providerSearchUrl = EnvManager.Instance.GetBelvenexUrlForPath(providerSearchUri);
            // The session cookies must be in the container before the request is sent, because the
            // handler reads cookies from it.
            _cookieContainer.Add(providerSearchUrl, sessionCookie);
            var response = await _httpClient.GetAsync(providerSearchUrl).ConfigureAwait(continueOnCapturedContext: false);
            // Logged before EnsureSuccessStatusCode, so failing statuses are recorded as well as
            // successful ones.
            ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), providerSearchUrl.OriginalString));
            response.EnsureSuccessStatusCode();
			var rsp = await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);
			return rsp.DeserializeXml<DorlezoProviderSearchMetaResponse>();
		}

        public async Task<DorlezoProviderSearchResponse> GetConvenienceCareResults(CookieCollection sessionCookie, ProviderSearchLocationFilter locationFilter, ProviderSearchFilter filterObj)
        {
            // These three wrappers differ only in the specialty code they pass to
            // GetQuickCareResults.
            return await GetQuickCareResults(sessionCookie, locationFilter, filterObj, "CCC");
        }

        public async Task<DorlezoProviderSearchResponse> GetUrgentCareResults(CookieCollection sessionCookie, ProviderSearchLocationFilter locationFilter, ProviderSearchFilter filterObj)
        {
            return await GetQuickCareResults(sessionCookie, locationFilter, filterObj, "URG");
        }

        public async Task<DorlezoProviderSearchResponse> GetEmergencyCareResults(CookieCollection sessionCookie, ProviderSearchLocationFilter locationFilter, ProviderSearchFilter filterObj)
        {
            return await GetQuickCareResults(sessionCookie, locationFilter, filterObj, "EMER");
        }

        /// <summary>
        /// Quick-care searches fix SearchType to "F" and Type to "ANC" and take the specialty from
        /// the caller rather than from the filter spinners. The only name field sent comes from the
        /// "lastname" text input; Gender and PhysicianLastName are not set here.
        /// </summary>
        private async Task<DorlezoProviderSearchResponse> GetQuickCareResults(CookieCollection sessionCookie, ProviderSearchLocationFilter locationFilter, ProviderSearchFilter filterObj, string specialty)
        {
            var facilityPhysicianFirstName = GetTextInputValue(filterObj, "lastname");

            var filter = new DorlezoProviderSearchFilter
            {
                SearchRadius = locationFilter.SearchRadius,
                SearchType = "F",
                Type = "ANC",
                Specialty = specialty,
                Network = GetSpinnerValue(filterObj, "network"),
                FacilityPhysicianFirstName = facilityPhysicianFirstName,
                City = locationFilter.City,
                State = locationFilter.State,
                ZipCode = locationFilter.ZipCode
            };

            return await DoSearch(sessionCookie, filter).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async Task<DorlezoProviderSearchResponse> GetHospitalResults(CookieCollection sessionCookie, ProviderSearchLocationFilter locationFilter, ProviderSearchFilter filterObj)
        {
            // Uses the "hospitalName" input and falls back to "lastname" only when that input is
            // missing or empty; both lookups ignore case.
            var hospitalName = GetTextInputValue(filterObj, "hospitalName");
            if (string.IsNullOrEmpty(hospitalName))
            {
                hospitalName = GetTextInputValue(filterObj, "lastname");
            }

            var filter = new DorlezoProviderSearchFilter
            {
                SearchRadius = locationFilter.SearchRadius,
                SearchType = "F",
                Type = "HOSP",
                Specialty = GetSpinnerValue(filterObj, "specialty"),
                Network = GetSpinnerValue(filterObj, "network"),
                FacilityPhysicianFirstName = hospitalName,
                City = locationFilter.City,
                State = locationFilter.State,
                ZipCode = locationFilter.ZipCode
            };

            return await DoSearch(sessionCookie, filter).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async Task<DorlezoProviderSearchResponse> GetAncillaryFacilityResults(CookieCollection sessionCookie, ProviderSearchLocationFilter locationFilter, ProviderSearchFilter filterObj)
        {
            // Same fallback rule as the hospital search, and the same "ANC" type code as quick
            // care, but the specialty comes from the filter's spinner.
            var facilityName = GetTextInputValue(filterObj, "facilityName");
            if (string.IsNullOrEmpty(facilityName))
            {
                facilityName = GetTextInputValue(filterObj, "lastname");
            }

            var filter = new DorlezoProviderSearchFilter
            {
                SearchRadius = locationFilter.SearchRadius,
                SearchType = "F",
                Type = "ANC",
                Specialty = GetSpinnerValue(filterObj, "specialty"),
                Network = GetSpinnerValue(filterObj, "network"),
                FacilityPhysicianFirstName = facilityName,
                City = locationFilter.City,
                State = locationFilter.State,
                ZipCode = locationFilter.ZipCode
            };

            return await DoSearch(sessionCookie, filter).ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Person searches (SearchType "P") are the only ones that set Gender and send first and
        /// last names as separate fields.
        /// </summary>
        public async Task<DorlezoProviderSearchResponse> GetPrimaryCarePhysicianResults(CookieCollection sessionCookie, ProviderSearchLocationFilter locationFilter, ProviderSearchFilter filterObj)
        {
            var filter = new DorlezoProviderSearchFilter
            {
                SearchRadius = locationFilter.SearchRadius,
                SearchType = "P",
                Type = "PCP",
                Specialty = GetSpinnerValue(filterObj, "specialty"),
                Network = GetSpinnerValue(filterObj, "network"),
                Gender = GetSpinnerValue(filterObj, "gender"),
                FacilityPhysicianFirstName = GetTextInputValue(filterObj, "firstName"),
                PhysicianLastName = GetTextInputValue(filterObj, "lastName"),
                City = locationFilter.City,
                State = locationFilter.State,
                ZipCode = locationFilter.ZipCode
            };

            return await DoSearch(sessionCookie, filter).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async Task<DorlezoProviderSearchResponse> GetDentistResults(CookieCollection sessionCookie, ProviderSearchLocationFilter locationFilter, ProviderSearchFilter filterObj)
        {
            var filter = new DorlezoProviderSearchFilter
            {
                SearchRadius = locationFilter.SearchRadius,
                SearchType = "P",
                Type = "Dentist",
                Specialty = GetSpinnerValue(filterObj, "specialty"),
                Network = GetSpinnerValue(filterObj, "network"),
                Gender = GetSpinnerValue(filterObj, "gender"),
                FacilityPhysicianFirstName = GetTextInputValue(filterObj, "firstName"),
                PhysicianLastName = GetTextInputValue(filterObj, "lastName"),
                City = locationFilter.City,
                State = locationFilter.State,
                ZipCode = locationFilter.ZipCode
            };

            return await DoSearch(sessionCookie, filter).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async Task<DorlezoProviderSearchResponse> GetSpecialistResults(CookieCollection sessionCookie, ProviderSearchLocationFilter locationFilter, ProviderSearchFilter filterObj)
        {
            var filter = new DorlezoProviderSearchFilter
            {
                SearchRadius = locationFilter.SearchRadius,
                SearchType = "P",
                Type = "Specialist",
                Specialty = GetSpinnerValue(filterObj, "specialty"),
                Network = GetSpinnerValue(filterObj, "network"),
                Gender = GetSpinnerValue(filterObj, "gender"),
                FacilityPhysicianFirstName = GetTextInputValue(filterObj, "firstName"),
                PhysicianLastName = GetTextInputValue(filterObj, "lastName"),
                City = locationFilter.City,
                State = locationFilter.State,
                ZipCode = locationFilter.ZipCode
            };

            return await DoSearch(sessionCookie, filter).ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Only the first filter section is examined, and keys match regardless of case. The result
        /// is an empty string when the filter or its sections are null, the section list is empty,
        /// no option matches, or the option's selectedSpinnerIndex is -1, meaning nothing is
        /// chosen. Otherwise the option's GetFilterCode result is returned.
        /// </summary>
        private string GetSpinnerValue(ProviderSearchFilter filterObj, string filterKey)
        {
            var section = filterObj?.providerFilterSections?.FirstOrDefault();
            if (section == null)
            {
                return string.Empty;
            }

            var item = section.filterOptions.FirstOrDefault(f => string.Equals(f.GetFilterKey(), filterKey, StringComparison.OrdinalIgnoreCase));
            if (item == null || item.selectedSpinnerIndex == -1)
            {
                return string.Empty;
            }

            return item.GetFilterCode();
        }

        /// <summary>
        /// Uses the same lookup as GetSpinnerValue but returns the option's typed text. It never
        /// returns null: a missing filter, section or option, or empty text, all produce an empty
        /// string.
        /// </summary>
        private string GetTextInputValue(ProviderSearchFilter filterObj, string filterKey)
        {
            var section = filterObj?.providerFilterSections?.FirstOrDefault();
            if (section == null)
            {
                return string.Empty;
            }

            var item = section.filterOptions.FirstOrDefault(f => string.Equals(f.GetFilterKey(), filterKey, StringComparison.OrdinalIgnoreCase));
            if (string.IsNullOrEmpty(item?.inputText))
            {
                return string.Empty;
            }

            return item.inputText;
        }

        /// <summary>
        /// Shared by every search method: it adds the cookies, posts the serialized filter, logs
        /// the status, throws on a non-success status, and otherwise deserializes the XML body.
        /// </summary>
        private async Task<DorlezoProviderSearchResponse> DoSearch(CookieCollection sessionCookie, DorlezoProviderSearchFilter filter)
        {
            var providerSearchUri = _config.ProviderSearchUri;
            var providerSearchUrl = EnvManager.Instance.GetBelvenexUrlForPath(providerSearchUri);
            _cookieContainer.Add(providerSearchUrl, sessionCookie);

            var requestXml = GetSearchRequestXml(filter);

            // The XML is sent URL-encoded as a single form field named "xml" rather than as a raw
            // request body.
            var response = await _httpClient.PostAsync(providerSearchUrl, new FormUrlEncodedContent(new[]
			{
				new KeyValuePair<string, string>("xml", requestXml)
			})).ConfigureAwait(continueOnCapturedContext: false);
            ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), providerSearchUrl.OriginalString));
            response.EnsureSuccessStatusCode();
            var rsp = await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);
            return rsp.DeserializeXml<DorlezoProviderSearchResponse>();
        }

		/// <summary>
		/// Builds the request document by string concatenation, escaping each text value with
		/// EscapeXml and formatting numbers with the invariant culture. A postal code takes
		/// precedence over city and state. With ZipCode "12345" and City "X", only PostalCode is
		/// filled and City and State go out empty; with an empty ZipCode, City and State are sent
		/// and PostalCode is empty. Street1 is always sent empty.
		/// </summary>
		private string GetSearchRequestXml(DorlezoProviderSearchFilter filter)
		{
			// These starting values are overwritten in both branches below.
			var city = string.Empty;
			var state = string.Empty;
			var zipCode = string.Empty;

			if (!string.IsNullOrEmpty(filter.ZipCode))
			{
				city = string.Empty;
				state = string.Empty;
				zipCode = filter.ZipCode;
			}
			else
			{
				city = filter.City;
				state = filter.State;
				zipCode = string.Empty;
			}

			var xmlStr = new StringBuilder(@"<?xml version=""1.0"" encoding=""UTF-8"" ?>");
			xmlStr.Append(@"<!DOCTYPE SMARTPOXML SYSTEM ""http://api.provider-search.example/SmartPhoneSearch/POXML1.1/dtd/POXML2.dtd"">");
			xmlStr.Append(@"<SMARTPOXML Clientid=""YOUR_CLIENT_ID"" Version=""4.0"">");
			xmlStr.AppendFormat(@"<SearchInput MaxRecords=""{0}"" SearchType=""{1}"">", filter.MaxRecords.ToString(CultureInfo.InvariantCulture), filter.SearchType.EscapeXml());
			xmlStr.AppendFormat(@"<Address><Street1></Street1><City>{0}</City><State>{1}</State><PostalCode>{2}</PostalCode></Address>", city.EscapeXml(), state.EscapeXml(), zipCode.EscapeXml());
			// The raw radius is not sent directly; it is first rounded to one of the bucket values
			// produced by ConvertRadiusToSearchableValue.
			xmlStr.AppendFormat(@"<SearchRadius>{0}</SearchRadius>", ConvertRadiusToSearchableValue(filter.SearchRadius).ToString(CultureInfo.InvariantCulture));
			// For facility searches, Gender and PhysicianLastName are still written as elements,
			// holding whatever values the filter object has by default.
			xmlStr.AppendFormat(@"<Network>{0}</Network>", filter.Network.EscapeXml());
			xmlStr.AppendFormat(@"<Gender>{0}</Gender>", filter.Gender.EscapeXml());
			xmlStr.AppendFormat(@"<Type>{0}</Type>", filter.Type.EscapeXml());
			xmlStr.AppendFormat(@"<Specialty>{0}</Specialty>", filter.Specialty.EscapeXml());
			xmlStr.AppendFormat(@"<FacilityPhysicianFirstName>{0}</FacilityPhysicianFirstName>", filter.FacilityPhysicianFirstName.EscapeXml());
			xmlStr.AppendFormat(@"<PhysicianLastName>{0}</PhysicianLastName>", filter.PhysicianLastName.EscapeXml());
			xmlStr.Append(@"</SearchInput>");
			xmlStr.Append(@"</SMARTPOXML>");

			return xmlStr.ToString();
		}

		/// <summary>
		/// Maps any integer radius to one of eight fixed values. Up to 1 gives 1, 2–3 gives 2, 4–7
		/// gives 5, 8–14 gives 10, 15–22 gives 20, 23–37 gives 25, 38–74 gives 50, and 75 or more
		/// gives 100. For example, 30 gives 25, 3 gives 2, and 0 or a negative value gives 1.
		/// </summary>
		private int ConvertRadiusToSearchableValue(int originalValue)
		{
            // Because the input is an int, the lower bound of each range below always follows
            // directly from the upper bound of the one before it, so every value reaches exactly
            // one return.
            if (originalValue <= 1)
            {
                return 1;
            }
            
            if (originalValue >= 2 && originalValue < 4)
            {
                return 2;
            }

            if (originalValue >= 4 && originalValue < 8)
            {
                return 5;
            }

            if (originalValue >= 8 && originalValue < 15)
            {
                return 10;
            }

            if (originalValue >= 15 && originalValue < 23)
            {
                return 20;
            }

            if (originalValue >= 23 && originalValue < 38)
            {
                return 25;
            }

            if (originalValue >= 38 && originalValue < 75)
            {
                return 50;
            }

            // Reached only for values of 75 or more, so arbitrarily large inputs are capped at
            // 100.
            return 100;
        }
	}
}
