namespace CrossCarrier.Services.Fakes
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Threading.Tasks;
    using CrossCarrier.DataHolder;
    using CrossCarrier.Enums;
    using CrossCarrier.Model;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Serialization;

    /// <summary>
    /// Fake service for retrieving list of IXMELIA Clinicians or IXMELIA Facilities.
    /// </summary>
    public class FakeIxmeliaService : IIxmeliaService
    {
        private DataHolder dataHolder;

        public FakeIxmeliaService()
        {
            this.dataHolder = DataHolder.Instance;
        }

        /// <summary>
        /// This service retrieves a list of Clinicians based on latitude, longitude and search radius input.
        /// </summary>
        /// <param name="latitude">Latitude of the search.</param>
        /// <param name="longitude">Longitude of the search.</param>
        /// <param name="searchRadius"> The radius of the search range.</param>
        /// <returns>A list of Clinicians.</returns>
        public Task<ServiceResponse<List<GenericFindCare>>> GetIxmeliaClinicians(double latitude, double longitude, int searchRadius)
        {
            var settings = new JsonSerializerSettings()
            {
                Error = (sender, args) => { return; }
            };

            var ixmeliaClinicianResponse = JsonConvert.DeserializeObject<IxmeliaClinicianResponse>(TestClinicianJson(), settings);
            var clinicianObjectList = MapCliniciansToGenericFindCare(ixmeliaClinicianResponse.clinicianList);

            //set data in Data Holder
            DataHolder.Instance.IxmeliaClinicianSearchData = ixmeliaClinicianResponse;
            DataHolder.Instance.genericFindCareObjectList = clinicianObjectList;

            return Task.FromResult(new ServiceResponse<List<GenericFindCare>>(clinicianObjectList));
        }

        /// <summary>
        /// This service retrieves a list of Facilities based on latitude, longitude and search radius input.
        /// </summary>
        /// <param name="latitude">Latitude of the search.</param>
        /// <param name="longitude">Longitude of the search.</param>
        /// <param name="searchRadius"> The radius of the search range.</param>
        /// <returns>A list of Facilities.</returns>
        public Task<ServiceResponse<List<GenericFindCare>>> GetIxmeliaFacilities(double latitude, double longitude, int searchRadius)
        {
            var settings = new JsonSerializerSettings()
            {
                Error = (sender, args) => { return; }
            };

            var ixmeliaFacilityResponse = JsonConvert.DeserializeObject<IxmeliaFacilityResponse>(TestFacilityJson(), settings);
            var facilityObjectList = MapFacilitiesToGenericFindCare(ixmeliaFacilityResponse.ixmeliaFacilities);

            //set data in Data Holder
            DataHolder.Instance.IxmeliaFacilitySearchData = ixmeliaFacilityResponse;
            DataHolder.Instance.genericFindCareObjectList = facilityObjectList;

            return Task.FromResult(new ServiceResponse<List<GenericFindCare>>(facilityObjectList));
        }

        /// <summary>
        /// This method maps the IXMELIA list of IXMELIA Clinican object to a list of GenericFind Care object.
        /// </summary>
        /// <param name="clinicians">A list of IxmeliaClinician object.</param>
        /// <returns>A list of GenericFindCare object.</returns>
        public List<GenericFindCare> MapCliniciansToGenericFindCare(List<IxmeliaClinician> clinicians)
        {
            List<GenericFindCare> gfcList = new List<GenericFindCare>();

            foreach (IxmeliaClinician item in clinicians)
            {
                GenericFindCare gfcObj = new GenericFindCare();
                gfcObj.id = item.uniqueId;
                gfcObj.name = item.firstName + " " + item.lastName;
                gfcObj.category = item.entityType;
                gfcObj.latitude = item.addressLat;
                gfcObj.longitude = item.addressLong;
                gfcObj.address1 = string.Empty;
                gfcObj.city = item.city;
                gfcObj.state = item.state;
                gfcObj.zip = item.zip;
                gfcObj.country = string.Empty;
                gfcObj.distance = item.distance;
                gfcObj.type = FindCareType.Counselor;
                gfcObj.additionalLocations = "0";
                gfcObj.phone = item.phone;
                gfcObj.rating = item.starRating;

                gfcList.Add(gfcObj);
            }

            return gfcList;
        }

        /// <summary>
        /// This method maps the IXMELIA list of Lawwfacility object to a list of GenericFind Care object.
        /// </summary>
        /// <param name="facilities">A list of Lawwfacility Object.</param>
        /// <returns>A list of GenericFindCare object.</returns>
        public List<GenericFindCare> MapFacilitiesToGenericFindCare(List<IxmeliaFacility> facilities)
        {
            List<GenericFindCare> gfcList = new List<GenericFindCare>();

            foreach (IxmeliaFacility item in facilities)
            {
                GenericFindCare gfcObj = new GenericFindCare();
                gfcObj.id = item.uniqueId;
                gfcObj.name = item.firstName + " " + item.lastName;
                gfcObj.category = item.entityType;
                gfcObj.latitude = item.addressLat;
                gfcObj.longitude = item.addressLong;
                gfcObj.address1 = string.Empty;
                gfcObj.city = item.city;
                gfcObj.state = item.state;
                gfcObj.zip = item.zip;
                gfcObj.country = string.Empty;
                gfcObj.distance = item.distance;
                gfcObj.type = FindCareType.Counselor;
                gfcObj.additionalLocations = "0";
                gfcObj.phone = item.phone;

                gfcList.Add(gfcObj);
            }

            return gfcList;
        }

        private string TestClinicianJson()
        {
            string resourcePath = "CrossCarrier.Model.JSONData.IxmeliaClinicianResponse.json";
            var result = string.Empty;

            using (var stream = new System.IO.StreamReader(typeof(IxmeliaClinicianResponse).GetTypeInfo().Assembly.GetManifestResourceStream(resourcePath)))
            {
                result = stream.ReadToEnd();
            }

            return result;
        }

        private string TestFacilityJson()
        {
            string resourcePath = "CrossCarrier.Model.JSONData.IxmeliaFacilityResponse.json";
            var result = string.Empty;

            using (var stream = new System.IO.StreamReader(typeof(IxmeliaClinicianResponse).GetTypeInfo().Assembly.GetManifestResourceStream(resourcePath)))
            {
                result = stream.ReadToEnd();
            }

            return result;
        }
    }
}
