/*
 * Holds the current login session values (session identifiers, user name, plan selection, tokens
 * and app details) in one shared object reached through Instance. The Base64 properties encode
 * their source through APIUtilities.Base64Encode on every read, so they follow the latest
 * SmSession or PlanSelection value.
 */
using System;
namespace CrossCarrier.HSID
{
	public class Hsid
	{
		public Hsid ()
		{
		}

		public string SmSession { get; set; }
		public string JSession { get; set; }
		public string Username { get; set; }
		public bool isSSOLoginFlow { get; set; }
		public string PlanSelection { get; set; }
		public string PlanSelectionBase64 {
			get
			{
				return APIUtilities.Base64Encode (PlanSelection);
			}
		}
		public string SmSessionBase64 {
			get
			{
				return APIUtilities.Base64Encode (SmSession);
			}
		}
		public string CachedId { get; set; }
		public string appVersionNumber { get; set;}
		public string appPlatform { get; set;}
		public string appEnvironment { get; set;}
		public string accessToken { get; set;}
		public string refreshToken  { get; set;}

		private static volatile Hsid sharedInstance;
		private static object syncRoot = new Object();

		public static Hsid Instance
		{
			get
			{
				// Takes the lock on every access, so the object is created once even when threads
				// race.
				lock (syncRoot)
				{
					if (sharedInstance == null)
					{
						sharedInstance = Initialize();
					}
				}
				return sharedInstance;
			}
		}


		public static Hsid Initialize() { return new Hsid(); }

		/// <summary>
		/// Resets only the session identifiers, cached id, plan selection and user name. The
		/// tokens, the SSO flag and the app fields keep their values.
		/// </summary>
		public void clear()
		{
			SmSession = null;
			JSession = null;
			CachedId = null;
			PlanSelection = null;
			Username = null;
		}

		public Boolean HasSMSessionValue()
		{
			return SmSession != null;
		}
		public Boolean HasJSessionValue()
		{
			return JSession != null;
		}
		public Boolean HasPlanSelectionValue()
		{
			return PlanSelection != null;
		}
	}
}
