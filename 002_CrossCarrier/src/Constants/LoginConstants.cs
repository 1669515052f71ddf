/*
 * Holds compile-time login settings as string constants, grouped into nested classes for identity
 * hosts and targets per environment, OAuth token request paths, and button and overlay text. The
 * OAuth paths are built at compile time from the client IDs and full target URLs declared in the
 * same class.
 */
namespace CrossCarrier.Constants
{
    public class LoginConstants
    {
        /// <summary>
        /// Uppercase environment tag, while the SynevanID field names use the prefixes Dev, Stage
        /// and Prod.
        /// </summary>
        public const string CurrentEnvironment = "DEV";

        /// <summary>
        /// Composite format strings with one placeholder for an environment prefix;
        /// string.Format(AppHostStringFormat, "Dev") yields "DevAppHost", which matches a field
        /// name in SynevanID, and the AppTarget format likewise yields "DevAppTarget".
        /// </summary>
        public const string AppHostStringFormat = "{0}AppHost";
        public const string AppTargetStringFormat = "{0}AppTarget";
        public const string AppSiteminderStringFormat = "{0}AppSiteminder";

        /// <summary>
        /// Key name only; the stored value and its storage are not defined here.
        /// </summary>
        public const string KeyHasPreviouslyLoggedIn = "HasPreviouslyLoggedIn";

        /// <summary>
        /// Employer ID strings kept as given, with nothing in this class that selects between them.
        /// </summary>
        public class HCE
        {
            public const string HCEUSERGENERICEMPID = "GENERIC2014";
            public const string HCEUSEROXFORDEMPID = "DORLEZO2014";
            public const string RIVERVALLEY = "RVRVLLY2014";
            public const string EmpID = "uhctce2009";
        }

        /// <summary>
        /// Per-environment client IDs, target URLs, OAuth hosts and token paths, where each path
        /// joins the listed constants at compile time.
        /// </summary>
        public static class Layer7 {
            public const string DEV_CLIENT_ID = "YOUR_DEV_CLIENT_ID";
			public const string STG_CLIENT_ID = "YOUR_STG_CLIENT_ID";
            public const string PROD_CLIENT_ID = "";

            public const string DEV_FULL_TARGET_URL = "https://dev2-identity.example/tb/secure/home.jsf?relyingAppId=YOUR_RELYING_APP_ID";
            public const string TST_FULL_TARGET_URL = "https://tst2-identity.example/tb/secure/home.jsf?relyingAppId=YOUR_RELYING_APP_ID";
            public const string STG_FULL_TARGET_URL = "https://stg-identity.example/tb/secure/home.jsf?relyingAppId=YOUR_RELYING_APP_ID";
            public const string PROD_FULL_TARGET_URL = "https://identity.example/tb/secure/home.jsf?relyingAppAlias=YOUR_RELYING_APP_ALIAS";

			public const string DEV_OAUTH_APP_HOST = "https://api-stg.example:8444";
			/// <summary>
			/// The concatenated path ends with an empty smsession parameter, so any session value
			/// has to be appended after it.
			/// </summary>
			public const string DEV_OAUTH_PATH = "/optumid/stg/auth/oauth/v2/implicit/token?response_type=token&client_id=" + Layer7.STG_CLIENT_ID + "&state=initial" +
											     "&redirect_uri=" + DEV_FULL_TARGET_URL + "&smsession=";

			public const string STG_OAUTH_APP_HOST = "https://api-stg.example:8443";
			public const string STG_OAUTH_PATH = "/optumid/stg/auth/oauth/v2/implicit/token?response_type=token&client_id=" + Layer7.STG_CLIENT_ID + "&state=initial" +
												 "&redirect_uri=" + STG_FULL_TARGET_URL + "&smsession=";

			public const string PROD_OAUTH_APP_HOST = "https://api.example:8443";
			public const string PROD_OAUTH_PATH = "/optumid/auth/oauth/v2/implicit/token?response_type=token&client_id=" + Layer7.PROD_CLIENT_ID + "&state=initial" +
												 "&redirect_uri=" + PROD_FULL_TARGET_URL + "&smsession=";
		}

		/// <summary>
		/// Host, target and login form path for each environment; the target and path are relative
		/// and are meant to follow the host.
		/// </summary>
		public static class SynevanID
        {
			public const string DevAppHost = "https://dev2-identity.example";
            public const string DevAppTarget = "/tb/secure/home.jsf?relyingAppAlias=YOUR_RELYING_APP_ALIAS";
            public const string DevSiteminderPath = "siteminderagent/forms/login.fcc";

            public const string StageAppHost = "https://stg-identity.example";
            public const string StageAppTarget = "/tb/secure/home.jsf?relyingAppAlias=YOUR_RELYING_APP_ALIAS";
            public const string StageSiteminderPath = "siteminderagent/forms/login.fcc";

            public const string ProdAppHost = "https://identity.example";
            public const string ProdAppTarget = "/tb/secure/home.jsf?relyingAppAlias=YOUR_RELYING_APP_ALIAS";
            public const string ProdSiteminderPath = "siteminderagent/forms/login.fcc";
            
        }

        /// <summary>
        /// Fixed display text for the login screen buttons and the authentication overlay.
        /// </summary>
        public static class Strings
        {
            public const string RegisterButtonText = "REGISTER";
            public const string LoginButtonText = "LOGIN";
            public const string CancelButtonText = "CANCEL";
            public const string ViewMemberIDCardButtonText = "Member ID Cards";
            public const string OverlayStatusText = "Authenticating";
        }
    }
}
