// Stand-in for Android.OS.Bundle: a key/value map of the values put into it.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.OS
{
    public partial class Bundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public Bundle() { }
        public Bundle(Bundle b) { if (b != null) foreach (var kv in b.Values) Values[kv.Key] = kv.Value; }
        protected Bundle(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        T Get<T>(string key, T defaultValue) => Values.TryGetValue(key, out var v) && v is T t ? t : defaultValue;

        public int Size() => Values.Count;
        public bool IsEmpty => Values.Count == 0;
        public ICollection<string> KeySet() => Values.Keys;
        public bool ContainsKey(string key) => Values.ContainsKey(key);
        public void Remove(string key) => Values.Remove(key);
        public void Clear() => Values.Clear();
        public void PutAll(Bundle b) { foreach (var kv in b.Values) Values[kv.Key] = kv.Value; }
        public object Get(string key) => Values.TryGetValue(key, out var v) ? v : null;

        public void PutString(string key, string value) => Values[key] = value;
        public string GetString(string key) => Get<string>(key, null);
        public string GetString(string key, string defaultValue) => Get(key, defaultValue);
        public void PutInt(string key, int value) => Values[key] = value;
        public int GetInt(string key) => Get(key, 0);
        public int GetInt(string key, int defaultValue) => Get(key, defaultValue);
        public void PutLong(string key, long value) => Values[key] = value;
        public long GetLong(string key) => Get(key, 0L);
        public long GetLong(string key, long defaultValue) => Get(key, defaultValue);
        public void PutBoolean(string key, bool value) => Values[key] = value;
        public bool GetBoolean(string key) => Get(key, false);
        public bool GetBoolean(string key, bool defaultValue) => Get(key, defaultValue);
        public void PutDouble(string key, double value) => Values[key] = value;
        public double GetDouble(string key) => Get(key, 0.0);
        public void PutFloat(string key, float value) => Values[key] = value;
        public float GetFloat(string key) => Get(key, 0f);
        public void PutStringArray(string key, string[] value) => Values[key] = value;
        public string[] GetStringArray(string key) => Get<string[]>(key, null);
        public void PutStringArrayList(string key, IList<string> value) => Values[key] = value;
        public IList<string> GetStringArrayList(string key) => Get<IList<string>>(key, null);
        public void PutIntArray(string key, int[] value) => Values[key] = value;
        public void PutBooleanArray(string key, bool[] value) => Values[key] = value;
        public bool[] GetBooleanArray(string key) => Get<bool[]>(key, null);
        public int[] GetIntArray(string key) => Get<int[]>(key, null);
        public void PutBundle(string key, Bundle value) => Values[key] = value;
        public Bundle GetBundle(string key) => Get<Bundle>(key, null);
        public void PutParcelable(string key, IParcelable value) => Values[key] = value;
        public Java.Lang.Object GetParcelable(string key) => Get<Java.Lang.Object>(key, null);
        public void PutSerializable(string key, Java.IO.ISerializable value) => Values[key] = value;
        public Java.IO.ISerializable GetSerializable(string key) => Get<Java.IO.ISerializable>(key, null);
    }

    public partial interface IParcelable : IJavaObject { }
}
