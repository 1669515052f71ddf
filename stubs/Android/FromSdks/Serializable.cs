// Stand-in for Java.IO.ISerializable and the Intent / Bundle members that carry one (Mono.Android), added for the
// secure-messaging SDK stand-in (stubs/Sdks), whose folders and messages travel in extras. In-process, the extra
// holds the object itself.
using Android.Runtime;

namespace Java.IO
{
    public partial interface ISerializable : IJavaObject { }
}

namespace Android.OS
{
    public partial class Bundle
    {
        public void PutSerializable(string key, Java.IO.ISerializable value) => Values[key] = value;
        public Java.IO.ISerializable GetSerializable(string key) => Get<Java.IO.ISerializable>(key, null);
    }
}

namespace Android.Content
{
    public partial class Intent
    {
        public Intent PutExtra(string name, Java.IO.ISerializable value) { E.Values[name] = value; return this; }
        public Java.IO.ISerializable GetSerializableExtra(string name) => extras?.GetSerializable(name);
    }
}
