// Stand-in for Android.Hardware.Camera (the old camera API) on a device with one back-facing camera (id 0, mounted at
// 90 degrees): Open() gives it, and a picture it takes is blank (Android.Graphics.BlankPicture, 640 x 480). Also one type each of the namespaces the app imports:
// Android.Hardware.Camera2, Android.Hardware.Camera2.Params, Android.Hardware.Fingerprints.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Hardware
{
    public partial class Camera : Java.Lang.Object
    {
        protected Camera(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        Camera() { }

        public static Camera Open() => new Camera();
        public static void GetCameraInfo(int cameraId, CameraInfo cameraInfo)
        {
            if (cameraId != 0) throw new Java.Lang.RuntimeException("Unknown camera ID");
            cameraInfo.Orientation = 90;
        }

        public virtual Parameters GetParameters() => new Parameters();
        public virtual void SetParameters(Parameters @params) { }
        public void SetDisplayOrientation(int degrees) { }
        public void SetPreviewDisplay(Android.Views.ISurfaceHolder holder) { }
        public void StartPreview() { }
        public void StopPreview() { }
        public void Release() { }
        public void AutoFocus(IAutoFocusCallback cb) { }
        public void CancelAutoFocus() { }
        // The callbacks run on the UI thread, in Android's order; a raw picture is not kept (null data).
        public void TakePicture(IShutterCallback shutter, IPictureCallback raw, IPictureCallback jpeg)
        {
            Android.OS.Looper.MainLooper.Post(() =>
            {
                shutter?.OnShutter();
                raw?.OnPictureTaken(null, this);
                jpeg?.OnPictureTaken(Android.Graphics.BlankPicture.Jpeg(640, 480), this);
            });
        }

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
