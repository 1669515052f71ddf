// Stand-in for Android.Provider.MediaStore: the intent action, extra and content URI the app names.
using System;
using Android.Runtime;

namespace Android.Provider
{
    public sealed partial class MediaStore : Java.Lang.Object
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ExtraOutput = "output";

        MediaStore(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public sealed partial class Images : Java.Lang.Object
        {
            Images(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            public sealed partial class Media : Java.Lang.Object
            {
                Media(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
                public static Android.Net.Uri ExternalContentUri { get; } = Android.Net.Uri.Parse("content://media/external/images/media");
            }
        }
    }
}
