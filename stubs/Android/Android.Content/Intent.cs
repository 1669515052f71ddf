// Stand-in for Android.Content.Intent: the target activity type, action, flags and extras.
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 0x4000000, ClearTask = 0x8000, NewTask = 0x10000000, SingleTop = 0x20000000, NoHistory = 0x40000000,
        NoAnimation = 0x10000, ReorderToFront = 0x20000, ExcludeFromRecents = 0x800000, GrantReadUriPermission = 1, GrantWriteUriPermission = 2,
        ClearWhenTaskReset = 0x80000, NewDocument = 0x80000, PreviousIsTop = 0x1000000, BroughtToFront = 0x400000,
    }

    public partial class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionCall = "android.intent.action.CALL";
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ActionPick = "android.intent.action.PICK";
        public const string ActionSendMultiple = "android.intent.action.SEND_MULTIPLE";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string CategoryHome = "android.intent.category.HOME";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string CategoryOpenable = "android.intent.category.OPENABLE";

        Bundle extras;

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(Context packageContext, Type type) { Component = type; }
        public Intent(Intent o) { Action = o.Action; Data = o.Data; Type = o.Type; Component = o.Component; Flags = o.Flags; if (o.extras != null) extras = new Bundle(o.extras); }
        protected Intent(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        // Stand-in only: the activity class the intent starts.
        public Type Component { get; set; }
        public string Action { get; set; }
        public ActivityFlags Flags { get; set; }
        public string Type { get; set; }

        public Intent SetClass(Context packageContext, Type type) { Component = type; return this; }
        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetType(string type) { Type = type; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public ICollection<string> Categories { get; private set; }
        public Intent AddCategory(string category) { (Categories ?? (Categories = new List<string>())).Add(category); return this; }
        // The named component: an activity of the app becomes the target type; another package's stays a name.
        public ComponentName ComponentName { get; private set; }
        public Intent SetComponent(ComponentName component)
        {
            ComponentName = component;
            Component = component == null ? null : Android.Content.Res.ResourceTable.AppAssembly?.GetType(component.ClassName);
            return this;
        }
        public ComponentName ResolveActivity(Android.Content.PM.PackageManager pm)
        {
            var info = pm.ResolveActivity(this, 0);
            return info == null ? null : new ComponentName(info.ActivityInfo.PackageName, info.ActivityInfo.Name);
        }

        public Bundle Extras => extras == null ? null : new Bundle(extras);
        Bundle E => extras ?? (extras = new Bundle());
        public bool HasExtra(string name) => extras != null && extras.ContainsKey(name);
        public Intent PutExtras(Bundle b) { if (b != null) E.PutAll(b); return this; }
        public Intent PutExtras(Intent src) { if (src?.extras != null) E.PutAll(src.extras); return this; }
        public void RemoveExtra(string name) => extras?.Remove(name);

        public Intent PutExtra(string name, string value) { E.Values[name] = value; return this; }
        public Intent PutExtra(string name, int value) { E.Values[name] = value; return this; }
        public Intent PutExtra(string name, long value) { E.Values[name] = value; return this; }
        public Intent PutExtra(string name, bool value) { E.Values[name] = value; return this; }
        public Intent PutExtra(string name, double value) { E.Values[name] = value; return this; }
        public Intent PutExtra(string name, float value) { E.Values[name] = value; return this; }
        public Intent PutExtra(string name, string[] value) { E.Values[name] = value; return this; }
        public Intent PutExtra(string name, int[] value) { E.Values[name] = value; return this; }
        public Intent PutExtra(string name, Bundle value) { E.Values[name] = value; return this; }
        public Intent PutExtra(string name, IParcelable value) { E.Values[name] = value; return this; }
        public Intent PutExtra(string name, Java.IO.ISerializable value) { E.Values[name] = value; return this; }
        public Intent PutStringArrayListExtra(string name, IList<string> value) { E.Values[name] = value; return this; }
        public Intent PutExtra(string name, Java.Lang.ICharSequence value) { E.Values[name] = value?.ToString(); return this; }
        public Intent PutExtra(string name, bool[] value) { E.Values[name] = value; return this; }
        public Intent PutParcelableArrayListExtra(string name, IList<IParcelable> value) { E.Values[name] = value; return this; }
        public Intent PutIntegerArrayListExtra(string name, IList<Java.Lang.Integer> value) { E.Values[name] = value; return this; }

        public string GetStringExtra(string name) => extras?.GetString(name);
        public int GetIntExtra(string name, int defaultValue) => extras == null ? defaultValue : extras.GetInt(name, defaultValue);
        public long GetLongExtra(string name, long defaultValue) => extras == null ? defaultValue : extras.GetLong(name, defaultValue);
        public bool GetBooleanExtra(string name, bool defaultValue) => extras == null ? defaultValue : extras.GetBoolean(name, defaultValue);
        public double GetDoubleExtra(string name, double defaultValue) => extras != null && extras.Values.TryGetValue(name, out var v) && v is double d ? d : defaultValue;
        public float GetFloatExtra(string name, float defaultValue) => extras != null && extras.Values.TryGetValue(name, out var v) && v is float d ? d : defaultValue;
        public string[] GetStringArrayExtra(string name) => extras?.GetStringArray(name);
        public IList<string> GetStringArrayListExtra(string name) => extras?.GetStringArrayList(name);
        public Bundle GetBundleExtra(string name) => extras?.GetBundle(name);
        public Java.Lang.Object GetParcelableExtra(string name) => extras?.GetParcelable(name);
        public Java.IO.ISerializable GetSerializableExtra(string name) => extras?.GetSerializable(name);

        public static Intent CreateChooser(Intent target, string title) => target;
    }
}
