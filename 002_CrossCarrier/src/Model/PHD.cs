/*
 * Data shapes for personal health device calls, read with Newtonsoft.Json: a device's URL, the
 * results of connecting and disconnecting, HealthKit and registered-device replies, and
 * measurement data. Measurement data nests as a response holding dated entries, and each entry
 * holds metric details. PHDUtils reads measureValue and deviceUom from those details to total or
 * pick out step counts. All status and measurement values are strings.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace CrossCarrier.Model
{
    /// <summary>
    /// Groups a URL response and a connect response in public fields. The empty constructor leaves
    /// both null until a caller assigns them.
    /// </summary>
    public class PersonalHealthDevice
    {
        public PersonalHealthDeviceURLResponse phdURLResponse;
        public PersonalHealthDeviceConnectDeviceResponse phdConnectDeviceResponse;
        public PersonalHealthDevice()
        {
        }
    }

    public class PersonalHealthDeviceURLResponse
    {
        [JsonProperty(PropertyName = "deviceId")]
        public string deviceId { get; set; }

        [JsonProperty(PropertyName = "deviceName")]
        public string deviceName { get; set; }

        [JsonProperty(PropertyName = "deviceUrl")]
        public string deviceUrl { get; set; }
    }

    public class PersonalHealthDeviceConnectDeviceResponse
    {
        [JsonProperty(PropertyName = "device")]
        public string device { get; set; }

        [JsonProperty(PropertyName = "status")]
        public string status { get; set; }

        [JsonProperty(PropertyName = "statusText")]
        public string statusText { get; set; }
    }

    public class PersonalHealthDeviceDisconnectDeviceResponse
    {
        [JsonProperty(PropertyName = "status")]
        public string status { get; set; }

        [JsonProperty(PropertyName = "statusText")]
        public string statusText { get; set; }
    }

    /// <summary>
    /// Root of a measurement reply. PHDUtils.GetMonthSteps and the two-argument GetTodaysSteps
    /// treat a null instance or a null deviceDataList as no data and return "0".
    /// </summary>
    public class PersonalHealthDeviceDataResponse
    {
        [JsonProperty(PropertyName = "deviceDataList")]
        public List<PersonalHealthDeviceDeviceData> deviceDataList { get; set; }

        [JsonProperty(PropertyName = "deviceId")]
        public string deviceId { get; set; }

        [JsonProperty(PropertyName = "deviceName")]
        public string deviceName { get; set; }

        [JsonProperty(PropertyName = "eSyncTrackerId")]
        public string eSyncTrackerId { get; set; }

        [JsonProperty(PropertyName = "status")]
        public string status { get; set; }

        [JsonProperty(PropertyName = "statusText")]
        public string statusText { get; set; }

        [JsonProperty(PropertyName = "trackerName")]
        public string trackerName { get; set; }

    }

    /// <summary>
    /// One dated set of readings, filled from the lowercase devicedata key. measureDate must be
    /// parseable by DateTime.Parse, because PHDUtils uses it to pick out today's entries.
    /// </summary>
    public class PersonalHealthDeviceDeviceData
    {
        [JsonProperty(PropertyName = "devicedata")]
        public List<PersonalHealthDeviceDeviceDataDetails> deviceDataDetails { get; set; }

        [JsonProperty(PropertyName = "measureDate")]
        public string measureDate { get; set; }
    }

    /// <summary>
    /// One metric reading. deviceUom is matched exactly, case included, against unit strings such
    /// as "steps" and "miles". PHDUtils either parses measureValue as a double or cuts it at its
    /// first '.'.
    /// </summary>
    public class PersonalHealthDeviceDeviceDataDetails
    {
        [JsonProperty(PropertyName = "deviceUom")]
        public string deviceUom { get; set; }

        [JsonProperty(PropertyName = "esyncMetricId")]
        public string eSyncMetricId { get; set; }

        [JsonProperty(PropertyName = "measureValue")]
        public string measureValue { get; set; }

        [JsonProperty(PropertyName = "metricName")]
        public string metricName { get; set; }
    }

    public class PHDRegisteredDevices
    {
        [JsonProperty(PropertyName = "devices")]
        public List<RegisteredDevice> devices { get; set; }
    }

    public class PHDHealthKitResponse
    {

        [JsonProperty(PropertyName = "errorDesc")]
        public string errorDesc { get; set; }

        [JsonProperty(PropertyName = "status")]
        public string status { get; set; }

        [JsonProperty(PropertyName = "statusText")]
        public string statusText { get; set; }
    }

    public class RegisteredDevice
    {
        [JsonProperty(PropertyName = "deviceId")]
        public string deviceId { get; set; }

        [JsonProperty(PropertyName = "deviceName")]
        public string deviceName { get; set; }
    }

}
