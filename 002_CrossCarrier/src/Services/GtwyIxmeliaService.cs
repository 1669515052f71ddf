/*
 * Fetches care providers near a point from a gateway, either clinicians or facilities, and turns
 * the JSON reply into a flat list of GenericFindCare entries. Each fetch method builds a query,
 * resolves it to a gateway URL, sends a GET and records the status code in ServicesAnalytics. It
 * then checks for success, deserializes and maps the reply, and stores both the raw reply and the
 * list in the DataHolder singleton. Both fetch methods write the same genericFindCareObjectList,
 * so whichever finishes last decides what it holds.
 */
using System;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using CrossCarrier.Model;
using System.Collections.Generic;
using CrossCarrier.Enums;

namespace CrossCarrier.Services
{
	public class GtwyIxmeliaService : IIxmeliaService
	{
		public GtwyIxmeliaService()
		{
		}

		public async Task<ServiceResponse<List<GenericFindCare>>> GetIxmeliaClinicians(double latitude, double longitude, int searchRadius)
		{
			var httpClient = new HttpClient(new ModernHttpClient.NativeMessageHandler());
			APIUtilities.CreateSecuredHttpClient(httpClient);
			// Invariant culture keeps '.' as the decimal mark under any locale, e.g. latitude
			// 40.7, longitude -74.0 and radius 10 give "?latitude=40.7&longitude=-74&radius=10".
			var pathToQuery = string.Concat(URLConstants.GET_LAW_CLINICIANS_NEAR_LOCATION, "?latitude=", latitude.ToString(CultureInfo.InvariantCulture), "&longitude=", longitude.ToString(CultureInfo.InvariantCulture), "&radius=", searchRadius.ToString(CultureInfo.InvariantCulture));
			// This runs outside the try, so an exception while resolving the URL reaches the
			// caller instead of becoming an error ServiceResponse.
			pathToQuery = EnvManager.Instance.GetGatewayUrlForPath(pathToQuery);
			try
			{
				var response = await httpClient.GetAsync(pathToQuery).ConfigureAwait(false);
				// The status is recorded before the success check, so failed calls are reported
				// too.
				ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), pathToQuery));
				await response.EnsureGatewaySuccess().ConfigureAwait(false);
				var resultString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

				var jsonSettings = new JsonSerializerSettings
				{
					Error = delegate (object sender, Newtonsoft.Json.Serialization.ErrorEventArgs args)
					{
					}
				};

				var root = JsonConvert.DeserializeObject<IxmeliaClinicianResponse>(resultString, jsonSettings);
				// Mapping runs before anything is stored, so a null root or list throws here and
				// leaves the DataHolder values from the previous search untouched.
				var genericFindCareList = MapCliniciansToGenericFindCare(root.clinicianList);
				DataHolder.DataHolder.Instance.IxmeliaClinicianSearchData = root;
				DataHolder.DataHolder.Instance.genericFindCareObjectList = genericFindCareList;
				return new ServiceResponse<List<GenericFindCare>>(genericFindCareList);
			}
			catch (Exception ex)
			{
				// Any failure becomes an error response instead of propagating: a non-success
				// status from EnsureGatewaySuccess, a network error, a deserialization error or a
				// mapping error.
				return new ServiceResponse<List<GenericFindCare>>(ex);
			}
		}

		/// <summary>
		/// Same flow as the clinician search, but it stores the reply in IxmeliaFacilitySearchData
		/// and overwrites the same shared list.
		/// </summary>
		public async Task<ServiceResponse<List<GenericFindCare>>> GetIxmeliaFacilities(double latitude, double longitude, int searchRadius)
		{
			var httpClient = new HttpClient(new ModernHttpClient.NativeMessageHandler());
			APIUtilities.CreateSecuredHttpClient(httpClient);
			var pathToQuery = string.Concat(URLConstants.GET_LAW_FACILITIES_NEAR_LOCATION, "?latitude=", latitude.ToString(CultureInfo.InvariantCulture), "&longitude=", longitude.ToString(CultureInfo.InvariantCulture), "&radius=", searchRadius.ToString(CultureInfo.InvariantCulture));
			pathToQuery = EnvManager.Instance.GetGatewayUrlForPath(pathToQuery);
			try
			{
				var response = await httpClient.GetAsync(pathToQuery).ConfigureAwait(false);
				ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), pathToQuery));
				await response.EnsureGatewaySuccess().ConfigureAwait(false);
				var resultString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

				var jsonSettings = new JsonSerializerSettings
				{
					Error = delegate (object sender, Newtonsoft.Json.Serialization.ErrorEventArgs args)
					{
					}
				};

				var root = JsonConvert.DeserializeObject<IxmeliaFacilityResponse>(resultString, jsonSettings);
				var genericFindCareList = MapFacilitiesToGenericFindCare(root.ixmeliaFacilities);
				DataHolder.DataHolder.Instance.IxmeliaFacilitySearchData = root;
				DataHolder.DataHolder.Instance.genericFindCareObjectList = genericFindCareList;
				return new ServiceResponse<List<GenericFindCare>>(genericFindCareList);
			}
			catch (Exception ex)
			{
				return new ServiceResponse<List<GenericFindCare>>(ex);
			}
		}

		/// <summary>
		/// Produces one entry per clinician in input order, and an empty list for empty input. Name
		/// joins first and last name with a space, e.g. "Ana" and "Ruiz" give "Ana Ruiz", and a
		/// null part counts as empty. Address1 and country are set empty, and additionalLocations
		/// is "0".
		/// </summary>
		public List<GenericFindCare> MapCliniciansToGenericFindCare(List<IxmeliaClinician> clinicians)
		{
			var resultCliniciansList = new List<GenericFindCare>();
			foreach (var clinician in clinicians)
			{
				var genericFindCare = new GenericFindCare();
				genericFindCare.id = clinician.uniqueId;
				genericFindCare.name = clinician.firstName + " " + clinician.lastName;
				genericFindCare.category = clinician.entityType;
				genericFindCare.latitude = clinician.addressLat;
				genericFindCare.longitude = clinician.addressLong;
				genericFindCare.address1 = "";
				genericFindCare.city = clinician.city;
				genericFindCare.state = clinician.state;
				genericFindCare.zip = clinician.zip;
				genericFindCare.country = "";
				genericFindCare.distance = clinician.distance;
				genericFindCare.type = FindCareType.Counselor;
				genericFindCare.additionalLocations = "0";
				genericFindCare.phone = clinician.phone;
				resultCliniciansList.Add(genericFindCare);
			}
			return resultCliniciansList;
		}

		/// <summary>
		/// Applies the same field mapping as the clinician version, including the first and last
		/// name join and the Counselor type, to each facility in order.
		/// </summary>
		public List<GenericFindCare> MapFacilitiesToGenericFindCare(List<IxmeliaFacility> facilities)
		{
			var resultCliniciansList = new List<GenericFindCare>();
			foreach (var clinician in facilities)
			{
				var genericFindCare = new GenericFindCare();
				genericFindCare.id = clinician.uniqueId;
				genericFindCare.name = clinician.firstName + " " + clinician.lastName;
				genericFindCare.category = clinician.entityType;
				genericFindCare.latitude = clinician.addressLat;
				genericFindCare.longitude = clinician.addressLong;
				genericFindCare.address1 = "";
				genericFindCare.city = clinician.city;
				genericFindCare.state = clinician.state;
				genericFindCare.zip = clinician.zip;
				genericFindCare.country = "";
				genericFindCare.distance = clinician.distance;
				genericFindCare.type = FindCareType.Counselor;
				genericFindCare.additionalLocations = "0";
				genericFindCare.phone = clinician.phone;
				resultCliniciansList.Add(genericFindCare);
			}
			return resultCliniciansList;
		}
	}
}
