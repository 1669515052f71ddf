/*
 * Declares a background service that other apps cannot start and that allows no binding, since
 * OnBind returns null. Its only code is the empty constructor and that method.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Gms.Gcm;
using CrossCarrier.Services;
using Android.Util;

namespace CrossCarrier.Droid
{
	[Service(Exported = false)]
	public class TestNotificationGeneratorService : Service
	{
		public TestNotificationGeneratorService()
		{
		}

		public override IBinder OnBind(Intent intent)
		{
			return null;
		}
	}
}
