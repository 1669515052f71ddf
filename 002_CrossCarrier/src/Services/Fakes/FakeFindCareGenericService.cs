/*
 * Builds the app's find-care lists from canned JSON embedded in the assembly instead of from a
 * location search. Each GetFiltered…NearLocationAPI method reads one fixed resource, deserializes
 * it into its care-specific search type, copies each record into a GenericFindCare with a
 * FindCareType, and calls AddAdditionalLocations on it. Before returning, each method stores the
 * raw search object in its own DataHolder field and the converted list in the shared
 * genericFindCareObjectList. Because all of them write that shared list, the last call made
 * decides what it holds. Latitude, longitude and search radius are accepted but never used.
 */
using CrossCarrier.Model;
using System.Reflection;
using System.IO;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Threading.Tasks;
using CrossCarrier.Utilities;
using CrossCarrier.Enums;

namespace CrossCarrier.Services.Fakes
{
	public class FakeFindCareGenericService : IFindCareGenericService
	{
		/// <summary>
		/// Reference to the DataHolder singleton, taken once in the constructor; every find-care
		/// method writes its results through it.
		/// </summary>
		private DataHolder.DataHolder dataHolder = null;

		public FakeFindCareGenericService()
		{
			this.dataHolder = DataHolder.DataHolder.Instance;
		}

		/// <summary>
		/// Converts the urgent care records, tagging every entry as FindCareType.UrgentClinic.
		/// </summary>
		public Task<ServiceResponse<List<GenericFindCare>>> GetFilteredUrgentCareNearLocationAPI(double latitude, double longitude, int searchRadius)
		{
			List<GenericFindCare> genericUrgentCarelist = new List<GenericFindCare>();

			// Deserializing the JSON again on each call means each call returns new objects rather
			// than the ones from an earlier result.
			TempUrgentCareSearch urgentCareSearchResponse = JsonConvert.DeserializeObject<TempUrgentCareSearch>(TestUrgentCareJson());

			// An empty urgentCares array yields an empty list, and that empty list still replaces
			// genericFindCareObjectList below.
			foreach (TempUrgentCare urgentCare in urgentCareSearchResponse.urgentCares)
			{
				GenericFindCare provider = new GenericFindCare();
				provider.id = urgentCare.id;
				provider.name = urgentCare.name;
				provider.category = urgentCare.category;
				provider.latitude = urgentCare.latitude;
				provider.longitude = urgentCare.longitude;
				provider.address1 = urgentCare.address1;
				provider.city = urgentCare.city;
				provider.state = urgentCare.state;
				// The source field is zipcode, while GenericFindCare names it zip.
				provider.zip = urgentCare.zipcode;
				provider.country = urgentCare.country;
				provider.distance = urgentCare.distance;
				provider.type = Enums.FindCareType.UrgentClinic;
				provider.additionalLocations = urgentCare.additionalLocations;
				provider.phone = urgentCare.phone;
				// Called last, once every field including additionalLocations has been copied onto
				// the provider.
				provider.AddAdditionalLocations();
				genericUrgentCarelist.Add(provider);
			}
			//Assign data to datholder
			dataHolder.urgentCareSearchData = urgentCareSearchResponse;
			// Replaces whatever list an earlier find-care call left here, so after this call
			// readers of genericFindCareObjectList see only urgent care entries.
			dataHolder.genericFindCareObjectList = genericUrgentCarelist;

			return Task.FromResult(new ServiceResponse<List<GenericFindCare>>(genericUrgentCarelist));
		}

		/// <summary>
		/// Same conversion as the urgent care method, but over convenienceCares, with every entry
		/// tagged FindCareType.ConvenienceClinic.
		/// </summary>
		public Task<ServiceResponse<List<GenericFindCare>>> GetFilteredConvenienceCareNearLocationAPI(double latitude, double longitude, int searchRadius)
		{
			List<GenericFindCare> genericQuickCarelist = new List<GenericFindCare>();

			TempConvenienceCareSearch convenienceCareSearchResponse = JsonConvert.DeserializeObject<TempConvenienceCareSearch>(TestConvenienceCareJson());

			foreach (TempConvenienceCare convenienceCare in convenienceCareSearchResponse.convenienceCares)
			{
				GenericFindCare provider = new GenericFindCare();
				provider.id = convenienceCare.id;
				provider.name = convenienceCare.name;
				provider.category = convenienceCare.category;
				provider.latitude = convenienceCare.latitude;
				provider.longitude = convenienceCare.longitude;
				provider.address1 = convenienceCare.address1;
				provider.city = convenienceCare.city;
				provider.state = convenienceCare.state;
				provider.zip = convenienceCare.zipcode;
				provider.country = convenienceCare.country;
				provider.distance = convenienceCare.distance;
				provider.type = Enums.FindCareType.ConvenienceClinic;
				provider.additionalLocations = convenienceCare.additionalLocations;
				provider.phone = convenienceCare.phone;
				provider.AddAdditionalLocations();
				genericQuickCarelist.Add(provider);
			}
			//Assign data to datholder
			dataHolder.convenienceCareSearchData = convenienceCareSearchResponse;
			// The raw response goes to convenienceCareSearchData, while the converted list again
			// replaces the shared genericFindCareObjectList.
			dataHolder.genericFindCareObjectList = genericQuickCarelist;

			return Task.FromResult(new ServiceResponse<List<GenericFindCare>>(genericQuickCarelist));
		}

		// Quickcare response
		public Task<ServiceResponse<List<GenericFindCare>>> GetFilteredQuickCareNearLocationAPI(double latitude, double longitude, int searchRadius)
		{
			List<GenericFindCare> genericQuickCarelist = new List<GenericFindCare>();

			TempQuickCareSearch quickCareSearchResponseObj = JsonConvert.DeserializeObject<TempQuickCareSearch>(TestQuickCareJson());

			foreach (TempQuickCare quickCare in quickCareSearchResponseObj.quickCares)
			{
				GenericFindCare provider = new GenericFindCare();
				provider.id = quickCare.id;
				provider.name = quickCare.name;
				provider.category = quickCare.category;
				provider.latitude = quickCare.latitude;
				provider.longitude = quickCare.longitude;
				provider.address1 = quickCare.address1;
				provider.city = quickCare.city;
				provider.state = quickCare.state;
				provider.zip = quickCare.zipcode;
				provider.country = quickCare.country;
				provider.distance = quickCare.distance;
				// Unlike the other methods, the FindCareType here is copied from each record
				// instead of being fixed, so each entry's type follows the JSON.
				provider.type = quickCare.type;
				provider.additionalLocations = quickCare.additionalLocations;
				provider.phone = quickCare.phone;
				provider.AddAdditionalLocations();
				genericQuickCarelist.Add(provider);
			}
			//Assign data to datholder
			dataHolder.quickCareSearchData = quickCareSearchResponseObj;
			// The raw quick care object is kept in its own field, while the shared list now holds
			// the quick care entries.
			dataHolder.genericFindCareObjectList = genericQuickCarelist;

			return Task.FromResult(new ServiceResponse<List<GenericFindCare>>(genericQuickCarelist));


		}
		// Hospital Response
		public Task<ServiceResponse<List<GenericFindCare>>> GetFilteredHospitalsNearLocationAPI(double latitude, double longitude, int searchRadius)
		{

			List<GenericFindCare> genericFindCarelist = new List<GenericFindCare>();

			TempHospitalSearch hospitalSearchResponseObj = JsonConvert.DeserializeObject<TempHospitalSearch>(TestHospitalJson());

			foreach (TempHospital hospital in hospitalSearchResponseObj.hopitals)
			{
				GenericFindCare provider = new GenericFindCare();
				provider.id = hospital.id;
				provider.name = hospital.name;
				provider.category = hospital.category;
				provider.latitude = hospital.latitude;
				provider.longitude = hospital.longitude;
				provider.address1 = hospital.address1;
				provider.city = hospital.city;
				provider.state = hospital.state;
				provider.zip = hospital.zipcode;
				provider.country = hospital.country;
				provider.distance = hospital.distance;
				// Every hospital entry is tagged FindCareType.Hospital, whatever category the JSON
				// gives it.
				provider.type = FindCareType.Hospital;
				provider.additionalLocations = hospital.additionalLocations;
				provider.phone = hospital.phone;
				provider.AddAdditionalLocations();
				genericFindCarelist.Add(provider);
			}
			//Assign data to datholder
			dataHolder.hospitalSearchData = hospitalSearchResponseObj;
			// The raw hospital data goes to hospitalSearchData, and the converted list replaces
			// the shared one.
			dataHolder.genericFindCareObjectList = genericFindCarelist;

			return Task.FromResult(new ServiceResponse<List<GenericFindCare>>(genericFindCarelist));

		}
		// MHSAF response
		public Task<ServiceResponse<List<GenericFindCare>>> GetFilteredMHSAFNearLocationAPI(double latitude, double longitude, int searchRadius)
		{

			List<GenericFindCare> mhsafFindCarelist = new List<GenericFindCare>();
			// Reads MHSAFResponse.json; the raw result is later stored in the DataHolder field
			// mhsaSearchData.
			TempMentalHealthSubstanceAbuseSearch mhsafSearchResponseObj = JsonConvert.DeserializeObject<TempMentalHealthSubstanceAbuseSearch>(TestMHSAFJson());

			foreach (TempMentalHealthSubstanceAbuseCare mhsafCare in mhsafSearchResponseObj.mhsafCares)
			{
				GenericFindCare provider = new GenericFindCare();
				provider.id = mhsafCare.id;
				provider.name = mhsafCare.name;
				provider.category = mhsafCare.category;
				provider.latitude = mhsafCare.latitude;
				provider.longitude = mhsafCare.longitude;
				provider.address1 = mhsafCare.address1;
				provider.city = mhsafCare.city;
				provider.state = mhsafCare.state;
				provider.zip = mhsafCare.zipcode;
				provider.country = mhsafCare.country;
				provider.distance = mhsafCare.distance;
				provider.type = FindCareType.MentalHealthSubstanceAbuseFacilitiy;
				provider.additionalLocations = mhsafCare.additionalLocations;
				provider.phone = mhsafCare.phone;
				provider.AddAdditionalLocations();
				mhsafFindCarelist.Add(provider);
			}
			//Assign data to datholder
			dataHolder.mhsaSearchData = mhsafSearchResponseObj;
			// From here on, genericFindCareObjectList holds only the mental health and substance
			// abuse entries built above.
			dataHolder.genericFindCareObjectList = mhsafFindCarelist;

			return Task.FromResult(new ServiceResponse<List<GenericFindCare>>(mhsafFindCarelist));

		}
		// PCP response
		public Task<ServiceResponse<List<GenericFindCare>>> GetFilteredPhysiciansNearLocationAPI(double latitude, double longitude, int searchRadius)
		{

			List<GenericFindCare> pcpFindCarelist = new List<GenericFindCare>();
			TempPCPSearch pcpSearchResponseObj = JsonConvert.DeserializeObject<TempPCPSearch>(TestPCPJson());

			foreach (TempPCP pcp in pcpSearchResponseObj.pcps)
			{
				GenericFindCare provider = new GenericFindCare();
				provider.id = pcp.id;
				provider.name = pcp.name;
				// Physician records carry providerType instead of category, so that value fills
				// the generic category field.
				provider.category = pcp.providerType;
				provider.latitude = pcp.latitude;
				provider.longitude = pcp.longitude;
				provider.address1 = pcp.address1;
				provider.city = pcp.city;
				provider.state = pcp.state;
				provider.zip = pcp.zipcode;
				provider.country = pcp.country;
				provider.distance = pcp.distance;
				provider.type = FindCareType.PrimaryCarePhysician;
				// No additional-locations value is copied from the physician JSON; the fixed
				// string "0" is set so that AddAdditionalLocations still runs with a value, as it
				// does for the other care types.
				provider.additionalLocations = "0";
				provider.phone = pcp.phone;
				provider.AddAdditionalLocations();
				pcpFindCarelist.Add(provider);
			}
			//Assign data to datholder
			dataHolder.pcpSearchData = pcpSearchResponseObj;
			// The raw physician response goes to pcpSearchData, and the converted list replaces
			// the shared one.
			dataHolder.genericFindCareObjectList = pcpFindCarelist;

			return Task.FromResult(new ServiceResponse<List<GenericFindCare>>(pcpFindCarelist));
		}



		private string TestPharmacyJson()
		{
			string file = "CrossCarrier.Model.JSONData.pharmacyResponse.json";
			string resultJson = string.Empty;

			using (var reader = new StreamReader(typeof(PharmacySearch).GetTypeInfo().Assembly.GetManifestResourceStream(file)))
			{
				//Read the stream and save it in result string to return.
				resultJson = reader.ReadToEnd();
			}

			return resultJson;
		}

		/// <summary>
		/// Each Test…Json helper below follows the same pattern and differs only in the resource
		/// name and in the type used to locate the assembly.
		/// </summary>
		private string TestUrgentCareJson()
		{
			var file = "CrossCarrier.Model.JSONData.urgentCareResponse.json";
			string resultJson = string.Empty;

			// GetManifestResourceStream returns null when no embedded resource has this name, and
			// the StreamReader constructor then throws ArgumentNullException, so a misnamed file
			// fails here instead of yielding empty JSON.
			using (var reader = new StreamReader(typeof(TempUrgentCareSearch).GetTypeInfo().Assembly.GetManifestResourceStream(file)))
			{
				//Read the stream and save it in result string to return.
				resultJson = reader.ReadToEnd();
			}

			return resultJson;
		}

		/// <summary>
		/// Reads the embedded convenienceCareResponse.json for the convenience care method.
		/// </summary>
		private string TestConvenienceCareJson()
		{
			var file = "CrossCarrier.Model.JSONData.convenienceCareResponse.json";
			string resultJson = string.Empty;

			using (var reader = new StreamReader(typeof(TempQuickCareSearch).GetTypeInfo().Assembly.GetManifestResourceStream(file)))
			{
				//Read the stream and save it in result string to return.
				resultJson = reader.ReadToEnd();
			}

			return resultJson;
		}

		private string TestQuickCareJson()
		{
			// Resource names match with exact case, so QuickCareResponse keeps its capital Q,
			// while urgentCareResponse and convenienceCareResponse start in lowercase.
			var file = "CrossCarrier.Model.JSONData.QuickCareResponse.json";
			string resultJson = string.Empty;

			using (var reader = new StreamReader(typeof(TempQuickCareSearch).GetTypeInfo().Assembly.GetManifestResourceStream(file)))
			{
				//Read the stream and save it in result string to return.
				resultJson = reader.ReadToEnd();
			}

			return resultJson;
		}

		private string TestHospitalJson()
		{
			// Reads the embedded HospitalCareResponse.json for the hospital method.
			var file = "CrossCarrier.Model.JSONData.HospitalCareResponse.json";
			string resultJson = string.Empty;

			using (var reader = new StreamReader(typeof(TempHospitalSearch).GetTypeInfo().Assembly.GetManifestResourceStream(file)))
			{
				//Read the stream and save it in result string to return.
				resultJson = reader.ReadToEnd();
			}

			return resultJson;
		}

		private string TestMHSAFJson()
		{
			var file = "CrossCarrier.Model.JSONData.MHSAFResponse.json";
			string resultJson = string.Empty;

			using (var reader = new StreamReader(typeof(TempMentalHealthSubstanceAbuseSearch).GetTypeInfo().Assembly.GetManifestResourceStream(file)))
			{
				//Read the stream and save it in result string to return.
				resultJson = reader.ReadToEnd();
			}

			return resultJson;
		}
		private string TestPCPJson()
		{
			// Reads the embedded PrimaryCarePhysicianResponse.json for the physician method.
			var file = "CrossCarrier.Model.JSONData.PrimaryCarePhysicianResponse.json";
			string resultJson = string.Empty;

			using (var reader = new StreamReader(typeof(TempMentalHealthSubstanceAbuseSearch).GetTypeInfo().Assembly.GetManifestResourceStream(file)))
			{
				//Read the stream and save it in result string to return.
				resultJson = reader.ReadToEnd();
			}

			return resultJson;
		}
	}
}
