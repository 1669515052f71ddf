// Stand-in for Mono.Android's java.util, java.util.jar, java.net and org.json bindings that the app uses:
// Calendar over DateTime, Locale, Org.Json over System.Text.Json. Java.Util.ArrayList is in Net.cs.
using System;
using System.Text.Json;
using System.Text.Json.Nodes;
using Android.Runtime;

namespace Java.Util
{
    public enum CalendarField
    {
        Year = 1,
        Month = 2,
        DayOfMonth = 5,
        Hour = 10,
        HourOfDay = 11,
        Minute = 12,
        Second = 13,
        Millisecond = 14,
    }

    public class Calendar : Java.Lang.Object
    {
        DateTimeOffset time = DateTimeOffset.Now;

        public static Calendar Instance {
            get { return new Calendar (); }
        }

        public long TimeInMillis {
            get { return time.ToUnixTimeMilliseconds (); }
            set { time = DateTimeOffset.FromUnixTimeMilliseconds (value).ToLocalTime (); }
        }

        public void Add (CalendarField field, int amount)
        {
            switch (field) {
            case CalendarField.Year: time = time.AddYears (amount); break;
            case CalendarField.Month: time = time.AddMonths (amount); break;
            case CalendarField.DayOfMonth: time = time.AddDays (amount); break;
            case CalendarField.Hour:
            case CalendarField.HourOfDay: time = time.AddHours (amount); break;
            case CalendarField.Minute: time = time.AddMinutes (amount); break;
            case CalendarField.Second: time = time.AddSeconds (amount); break;
            case CalendarField.Millisecond: time = time.AddMilliseconds (amount); break;
            }
        }
    }

    public sealed class Locale : Java.Lang.Object
    {
        readonly string language, country;

        public Locale (string language, string country)
        {
            this.language = language ?? "";
            this.country = country ?? "";
        }

        public static Locale English { get { return new Locale ("en", ""); } }
        public static Locale Us { get { return new Locale ("en", "US"); } }

        public override string ToString ()
        {
            return country.Length == 0 ? language : language + "_" + country;
        }
    }
}

namespace Java.Util.Jar
{
    public class Attributes : Java.Lang.Object
    {
    }
}

namespace Java.Net
{
    public class Proxy : Java.Lang.Object
    {
    }
}

namespace Org.Json
{
    public class JSONException : Java.Lang.Exception
    {
        public JSONException (string message) : base (message) { }
    }

    public class JSONObject : Java.Lang.Object
    {
        readonly JsonObject json;

        public JSONObject (string source)
        {
            json = JSONArray.Parse (source) as JsonObject ?? throw new JSONException ("Value " + source + " cannot be converted to JSONObject");
        }

        internal JSONObject (JsonObject json)
        {
            this.json = json;
        }

        JsonNode Get (string name)
        {
            JsonNode v;
            if (!json.TryGetPropertyValue (name, out v) || v == null)
                throw new JSONException ("No value for " + name);
            return v;
        }

        public string GetString (string name)
        {
            var v = Get (name);
            return v is JsonValue ? (v.GetValueKind () == JsonValueKind.String ? v.GetValue<string> () : v.ToJsonString ()) : v.ToJsonString ();
        }

        public int GetInt (string name)
        {
            var v = Get (name);
            try {
                return v.GetValueKind () == JsonValueKind.String ? int.Parse (v.GetValue<string> ()) : (int) v.GetValue<double> ();
            } catch (System.Exception) {
                throw new JSONException ("Value " + v.ToJsonString () + " at " + name + " cannot be converted to int");
            }
        }

        public override string ToString ()
        {
            return json.ToJsonString ();
        }
    }

    public class JSONArray : Java.Lang.Object
    {
        readonly JsonArray json;

        public JSONArray (string source)
        {
            json = Parse (source) as JsonArray ?? throw new JSONException ("Value " + source + " cannot be converted to JSONArray");
        }

        internal static JsonNode Parse (string source)
        {
            try {
                return JsonNode.Parse (source);
            } catch (System.Exception e) when (e is JsonException || e is ArgumentNullException) {
                throw new JSONException (e.Message);
            }
        }

        public int Length ()
        {
            return json.Count;
        }

        public JSONObject GetJSONObject (int index)
        {
            var o = index >= 0 && index < json.Count ? json [index] as JsonObject : null;
            if (o == null)
                throw new JSONException ("Value at " + index + " is not a JSONObject");
            return new JSONObject (o);
        }

        public override string ToString ()
        {
            return json.ToJsonString ();
        }
    }
}

namespace Org.Apache.Http.Util
{
    /// <summary>Apache HTTP's EncodingUtils (Mono.Android's Org.Apache.Http.Util): the bytes of a text in a charset;
    /// an unknown charset gives the platform default's bytes, as the Java one does.</summary>
    public sealed class EncodingUtils : Java.Lang.Object
    {
        EncodingUtils () { }

        public static byte [] GetBytes (string data, string charset)
        {
            if (data == null)
                throw new Java.Lang.IllegalArgumentException ("data may not be null");
            if (string.IsNullOrEmpty (charset))
                throw new Java.Lang.IllegalArgumentException ("charset may not be null or empty");
            try {
                return System.Text.Encoding.GetEncoding (charset).GetBytes (data);
            } catch (ArgumentException) {
                return System.Text.Encoding.UTF8.GetBytes (data);
            }
        }
    }
}
