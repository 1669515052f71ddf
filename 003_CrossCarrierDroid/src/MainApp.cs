using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Autofac;
using Com.Synevan.Healthsafeid.Utilities;
using CrossCarrier.HSID;
using CrossCarrier.Model.Configuration;

namespace CrossCarrier.Droid
{
    // The app's process: sets the core going (environment, HSID app details, the services container with the
    // app's own configuration store) and takes the member back to sign-in when the session ends.
    [Application]
    public class MainApp : Application
    {
        public static MainApp Me { get; private set; }

        public MainApp(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            Me = this;
            DataHolder.DataHolder.Instance.appEnvironment = AppSetup.BUILD_ENVIRONMENT;
            Hsid.Instance.appEnvironment = AppSetup.BUILD_ENVIRONMENT;
            Hsid.Instance.appVersionNumber = PackageManager.GetPackageInfo(PackageName, 0).VersionName;
            HealthSafeIdConstants.SetSelectedEnvironment(AppSetup.BUILD_ENVIRONMENT);
            App.Init(new DroidAppSetup());
        }

        // A gateway call answered that the session is no longer valid: sign out and show the sign-in screen.
        public void HandleSessionExpired(Context context)
        {
            if (context is Activity activity && activity.IsFinishing)
            {
                return;
            }
            Logout(context);
        }

        public void Logout(Context context)
        {
            SessionUtils.LogoutCleanup(context);
            SessionUtils.OpenLoginScreenAfterLogout(context);
        }

        // The core's services plus what only the app provides: where the member's configuration is kept.
        class DroidAppSetup : AppSetup
        {
            protected override void RegisterDependencies(ContainerBuilder builder)
            {
                base.RegisterDependencies(builder);
                builder.RegisterInstance(new ConfigUtils()).As<IConfigurationSave>();
            }
        }
    }
}
