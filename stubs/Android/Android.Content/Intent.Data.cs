// Stand-in for Android.Content.Intent (more of it, see Android.Content/Intent.cs): the data URI an intent acts on.
namespace Android.Content
{
    public partial class Intent
    {
        public Intent(string action, Android.Net.Uri uri) : this(action) { Data = uri; }

        public Android.Net.Uri Data { get; set; }
        public Intent SetData(Android.Net.Uri data) { Data = data; Type = null; return this; }
        public Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; Type = type; return this; }
    }
}
