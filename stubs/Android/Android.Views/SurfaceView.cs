// Stand-in for Android.Views.SurfaceView / ISurfaceHolder / ISurfaceHolderCallback: no pixels; the surface is
// "created" (callbacks SurfaceCreated, SurfaceChanged) the first time the host lays the view out.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public enum SurfaceType { Normal = 0, Hardware = 1, Gpu = 2, PushBuffers = 3 }

    public partial interface ISurfaceHolder : IJavaObject
    {
        void AddCallback(ISurfaceHolderCallback callback);
        void RemoveCallback(ISurfaceHolderCallback callback);
        void SetType(SurfaceType type);
        void SetFixedSize(int width, int height);
        bool IsCreating { get; }
    }

    public partial interface ISurfaceHolderCallback : IJavaObject
    {
        void SurfaceChanged(ISurfaceHolder holder, [GeneratedEnum] Format format, int width, int height);
        void SurfaceCreated(ISurfaceHolder holder);
        void SurfaceDestroyed(ISurfaceHolder holder);
    }

    public partial class SurfaceView : View
    {
        public SurfaceView(Context context) : base(context) { Holder = new SurfaceHolder(); }
        public SurfaceView(Context context, IAttributeSet attrs) : base(context, attrs) { Holder = new SurfaceHolder(); }
        public SurfaceView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Holder = new SurfaceHolder(); }
        protected SurfaceView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { Holder = new SurfaceHolder(); }

        public ISurfaceHolder Holder { get; }
        bool created;

        public override void HostLayout()
        {
            base.HostLayout();
            if (created) return;
            created = true;
            ((SurfaceHolder)Holder).Create();
        }

        sealed class SurfaceHolder : Java.Lang.Object, ISurfaceHolder
        {
            readonly List<ISurfaceHolderCallback> callbacks = new List<ISurfaceHolderCallback>();
            public bool IsCreating { get; private set; }
            public void AddCallback(ISurfaceHolderCallback callback) { if (!callbacks.Contains(callback)) callbacks.Add(callback); }
            public void RemoveCallback(ISurfaceHolderCallback callback) => callbacks.Remove(callback);
            public void SetType(SurfaceType type) { }
            public void SetFixedSize(int width, int height) { }
            internal void Create()
            {
                IsCreating = true;
                foreach (var c in callbacks.ToArray()) c.SurfaceCreated(this);
                IsCreating = false;
                foreach (var c in callbacks.ToArray()) c.SurfaceChanged(this, Format.Opaque, 1080, 1920);
            }
        }
    }

    // Stand-in for Android.Views.GestureDetector (the app only imports its nested types).
    public partial class GestureDetector : Java.Lang.Object
    {
        protected GestureDetector(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
