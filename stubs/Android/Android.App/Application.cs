// Stand-in for Android.App.Application: the app's process-wide context; the host creates it (or the
// app's [Application] subclass) and calls OnCreate before the first activity.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
    public partial class Application : ContextWrapper
    {
        static Application current;

        public Application() { }
        protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public static Context Context => current;
        public override Context ApplicationContext => this;
        internal static void SetCurrent(Application app) => current = app;

        public virtual void OnCreate() { }
        public virtual void OnTerminate() { }
        public virtual void OnLowMemory() { }
    }

    public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }
}
