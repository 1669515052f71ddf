// Stand-in for Android.Hardware.Camera (the old camera API) on a device without a camera: Open() returns null,
// as Android's does when there is no back-facing camera. Also one type each of the namespaces the app imports:
// Android.Hardware.Camera2, Android.Hardware.Camera2.Params, Android.Hardware.Fingerprints.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Hardware
{
    public partial class Camera : Java.Lang.Object
    {
        protected Camera(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public static Camera Open() => null;
        public static void GetCameraInfo(int cameraId, CameraInfo cameraInfo)
            => throw new Java.Lang.RuntimeException("Unknown camera ID");

        public virtual Parameters GetParameters() => new Parameters();
        public virtual void SetParameters(Parameters @params) { }
        public void SetDisplayOrientation(int degrees) { }
        public void SetPreviewDisplay(Android.Views.ISurfaceHolder holder) { }
        public void StartPreview() { }
        public void StopPreview() { }
        public void Release() { }
        public void AutoFocus(IAutoFocusCallback cb) { }
        public void CancelAutoFocus() { }
        public void TakePicture(IShutterCallback shutter, IPictureCallback raw, IPictureCallback jpeg) { }

        public partial interface IAutoFocusCallback : IJavaObject { void OnAutoFocus(bool success, Camera camera); }
        public partial interface IShutterCallback : IJavaObject { void OnShutter(); }
        public partial interface IPictureCallback : IJavaObject { void OnPictureTaken(byte[] data, Camera camera); }

        public partial class CameraInfo : Java.Lang.Object
        {
            public CameraInfo() { }
            protected CameraInfo(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public int Orientation { get; set; }
        }

        public partial class Parameters : Java.Lang.Object
        {
            public const string FocusModeAuto = "auto";
            internal Parameters() { }
            protected Parameters(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public string FocusMode { get; set; } = FocusModeAuto;
            public IList<string> SupportedFocusModes { get; } = new List<string> { FocusModeAuto };
            public bool IsZoomSupported => false;
            public int MaxZoom => 0;
            public int Zoom { get; set; }
        }
    }
}

namespace Android.Hardware.Camera2
{
    public partial class CameraManager : Java.Lang.Object
    {
        protected CameraManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

namespace Android.Hardware.Camera2.Params
{
    public sealed partial class StreamConfigurationMap : Java.Lang.Object
    {
        StreamConfigurationMap(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

namespace Android.Hardware.Fingerprints
{
    public partial class FingerprintManager : Java.Lang.Object
    {
        protected FingerprintManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
