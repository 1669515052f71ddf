/*
 * Collects URLs, URL paths, page titles and messages for web-view screens, grouped in nested
 * static classes. Most members are const literals or const concatenations fixed at build time. The
 * exceptions are Global's static string fields, which prepend URLConstants.GLOBAL_HOST once, when
 * Global's type initializer runs. Several groups list one value per environment (DEV, TEST, STAGE,
 * PROD) side by side, and nothing here chooses between them. Members that start with "/" are only
 * paths and form a full address once appended to a matching host constant.
 */
namespace CrossCarrier
{
	public static class WebViewConstants
	{
		#region base urls
		public const string NoUrl = "http://NotFound";
		public const string SynevanRxUrl = "https://www.rx-portal.example";

		public static class Global
		{
			//Host URl are defined in Urlconstants

			private const string DirectPay_URL = "/requests/newservice/";
			/// <summary>
			/// This is evaluated once, in the type initializer, so a later change to
			/// URLConstants.GLOBAL_HOST is not reflected. It is also a plain public static field,
			/// so any code can reassign it.
			/// </summary>
			public static string DirectPay = URLConstants.GLOBAL_HOST + DirectPay_URL;
			public const string DirectPayTitle = "Direct Pay";

			public static string GET_ABOUT_ASSISTANCE_REQUEST = URLConstants.GLOBAL_HOST + "/about/assistsvcs";
			public const string GET_FEEDBACK_REQUEST_TITLE = "Feedback";
			public static string GET_FEEDBACK_REQUEST = URLConstants.GLOBAL_HOST + "/surveys/feedback";
			public const string GET_SERVICE_REQUEST_TITLE = "Service Request";
			/// <summary>
			/// This uses the same path as DirectPay but without the trailing slash, so the two
			/// strings differ by one character.
			/// </summary>
			public static string GET_SERVICE_REQUEST = URLConstants.GLOBAL_HOST + "/requests/newservice";

			public const string GET_CLAIM_SERVICE_REQUEST_TITLE = "Submit Question";
			/// <summary>
			/// This holds a composite-format placeholder. For example,
			/// string.Format(GET_CLAIM_SERVICE_REQUEST, "123") gives the host followed by
			/// /requests/newservice/123/CLM. Used unformatted, it leaves a literal {0} in the
			/// address.
			/// </summary>
			public static string GET_CLAIM_SERVICE_REQUEST = URLConstants.GLOBAL_HOST + "/requests/newservice/{0}/CLM";

			public const string GET_ALERTS_REQUEST_TITLE = "Alerts";
			public static string GET_ALERTS_REQUEST = URLConstants.GLOBAL_HOST + "/alerts";

			/// <summary>
			/// This builds exactly the same string as GET_ABOUT_ASSISTANCE_REQUEST.
			/// </summary>
			public static string GET_ASSISTANCE_SERVICE_REQUEST = URLConstants.GLOBAL_HOST + "/about/assistsvcs";
			public const string GET_ASSISTANCE_SERVICE_REQUEST_TITLE = "About Assistance Services";

			#region Baseurl
			/* Service URLs for masterdata calls*/
			/* Service URL for Local authorities data */
			public const string Global_Base_Svc_URL_DEV = "http://dev-svcs.globalcare.example";
			/// <summary>
			/// These are per-environment bases; relative paths such as ATTIntl_Codes_API can be
			/// appended to any of them.
			/// </summary>
			public const string Global_Base_Svc_URL_TEST = "http://test-svcs.globalcare.example";
			public const string Global_Base_Svc_URL_STAGE = "https://stg-svcs.globalcare.example";
			public const string Global_Base_Svc_URL_PROD = "https://svcs.globalcare.example";

			private const string LocalAuthorities_URL = "/emergency/localauthorities";
			public static string LocalAuthorities = URLConstants.GLOBAL_HOST + LocalAuthorities_URL;
			public const string LocalAuthoritiesTitle = "Local Authorities";

			/* Service URL for AT&T Dialing code data */
			public const string ATTIntlCodes_URL = "https://stg-svcs.globalcare.example/api/lookup/v1_0/attaccesscode";
			public const string ATTIntlCodesTitle = "AT&T International codes";
			/// <summary>
			/// ATTIntlCodes_URL is exactly Global_Base_Svc_URL_STAGE followed by this path.
			/// Appending the path to another base gives the matching address for that environment.
			/// </summary>
			public const string ATTIntl_Codes_API = "/api/lookup/v1_0/attaccesscode";

			/* URL to invoke GI security report */
			public const string GlobalIntelligenceTitle = "Global Intelligence";
			/// <summary>
			/// These are relative paths with no host. GlobalIntelligence_Topics_URL ends in a slash
			/// and the others do not, which matters when joining them.
			/// </summary>
			public const string GlobalIntelligence_Medical_URL = "/api/medical/v1_0";
			public const string GlobalIntelligence_Security_URL = "/api/security/v1_0";

	        public static string GlobalIntelligence_Intel_Report_URL = URLConstants.GLOBAL_HOST + "/intel/medical";
			public const string GlobalIntelligence_Topics_URL = "/topics/";
			public const string GlobalIntelligence_DownloadReport_URL = "/downloadReport";
			#endregion

			#region Alerts
			/// <summary>
			/// This is the same /alerts path that GET_ALERTS_REQUEST appends to the global host.
			/// The Alert_* values below are complete addresses, one per environment, and each ends
			/// in it.
			/// </summary>
			private const string Alert_URL = "/alerts";

			public const string Alert_DEV = "http://dev.globalcare.example/alerts";
			public const string Alert_TEST = "http://test.globalcare.example/alerts";
			public const string Alert_STAGE = "https://stg.globalcare.example/alerts";
			public const string Alert_PROD = "https://portal.globalcare.example/alerts";

			public const string AlertTitle = "Alerts";
			#endregion

			#region MOM
			/// <summary>
			/// The address ends with an empty q= parameter, so a search term is appended directly
			/// and should be URL-encoded first. For example, appending ABC123 ends the address in
			/// q=ABC123.
			/// </summary>
			public const string MOM_Tracking_URL = "https://www.google.com/search?q=";
			public const string MOM_ECOMMERCE_TITLE = "Payment";
			public const string MOM_ECOMMERCE_URL = "https://mom.trustcommerce.com/trustcommerce_payment/index.php";
			#endregion
		}

		#endregion
		public static class Messages
		{
			public const string ErrorLoading = "Unable to load the requested page.";
			/// <summary>
			/// The text contains a typographic apostrophe (U+2019) in "we’re", so an exact
			/// comparison with text typed using a plain apostrophe fails.
			/// </summary>
			public const string ErrorLoadingGlobal = "Sorry, we’re having trouble reaching the service right now. Please try again later.";
			public const string Loading = "Loading";
		}

		public static class Titles
		{
			public const string ErrorLoading = "Error";
			public const string EvidenceofCoverage = "Evidence of Coverage";
			public const string MemberHandbook = "Member Handbook";
			public const string HealthAndWellness = "Health & Wellness";
			public const string AdditionalBenefits = "Additional Benefits";
			public const string HealthAssessment = "Health Assessment";
			public const string MyCarePlan = "My Care Plan";
			public const string UnderstandingCareOptions = "Understanding Care Options";
			public const string Accessibility = "Accessibility";
		}

		public static class SecureChat
		{
			/// <summary>
			/// All three environments hold the same relative path and partnerId query, so choosing
			/// among them changes nothing.
			/// </summary>
			public const string RevationHostDev = "/ssotokenservice?partnerId=SCREV";
			public const string RevationHostStage = "/ssotokenservice?partnerId=SCREV";
			public const string RevationHostProd = "/ssotokenservice?partnerId=SCREV";
		}

		public static class Instamed
		{
			/// <summary>
			/// This is a const bool, so code that tests it is compiled against false, and enabling
			/// it requires rebuilding the callers.
			/// </summary>
			public const bool APPLE_PAY_ENABLED = false;
			/// <summary>
			/// DEV and PROD hold the same host. The *_PATH values below start with /member/ and are
			/// appended to one of these hosts.
			/// </summary>
			public const string INSTAMED_DEV_HOST = "https://www.memberportal.example";
			public const string INSTAMED_TEST_HOST = "https://systest5.memberportal.example";
			public const string INSTAMED_STAGE_HOST = "https://systest1.memberportal.example";
			/// <summary>
			/// Each path is folded into one constant at build time. For example, the help path's
			/// pieces join to
			/// ...?psnName=link.nav.ca.paymentHelp.hsid&amp;csId=11299&amp;requestor=/hsidMobClaimContentDetails,
			/// even though its literals split in different places.
			/// </summary>
			public const string INSTAMED_PROD_HOST = "https://www.memberportal.example";

			//Get Claim Accounts page
			public const string INSTAMED_CLAIM_ACCOUNTS_PATH =
				"/member/hsidMobSsoOutBound.do?partner=" +
				"sso_SSOPartner_InstamedMyClaimPayAccounts" +
				"&psnName=" + "link.nav.ca.myclaimpaymentAccounts.hsid" +
				"&csId=" + "12054" + "&requestor=" + "/hsidMobClaimSearchAction";

			//MyClaimsHistory page
			public const string INSTAMED_CLAIM_HISTORY_PATH =
				"/member/hsidMobSsoOutBound.do?partner=" +
				"sso_SSOPartner_InstamedMyClaimPay" +
				"&psnName=" + "link.nav.ca.myclaimpayments.hsid" +
				"&csId=" + "12055" + "&requestor=" + "/hsidMobClaimSearchAction";

			//MyClaims Payment page
			public const string INSTAMED_CLAIM_PAY_PATH =
				"/member/hsidMobClaimsSsoOutBound.do?partner=" +
				"sso_SSOPartner_INSMEMPAY" +
				"&RETURN_URL=" + "/member/";

			//MyClaims Payment Help page
			public const string INSTAMED_CLAIM_HELP_PATH =
				"/member/hsidMobExternalURLLayout.do?psnName=" +
				"link.nav.ca.paymentHelp.hsid" +
				"&csId=" + "11299&requestor" + "=/hsidMobClaimContentDetails";
		}

		public static class CandS
		{
			/// <summary>
			/// The two handbook entries differ only in host, one for stage and one for production.
			/// </summary>
			public const string BabyBlocks = "https://www.babyprogram.example/";
			public const string MemberHandbooks_Prod = "https://www.memberportal.example/member/hsidMobpatienthandbook.do";
			public const string MemberHandbooks_Stage = "https://systest3.memberportal.example/member/hsidMobpatienthandbook.do";
		}

		public static class CandSIowa
		{
			/// <summary>
			/// These are complete addresses used as they are, with no host constant prepended.
			/// </summary>
			public const string urlUnderstandCareOptions = "http://www.communityplan.example/ia/medicaid/community-plan-health-link/UnderstandCareOptions.html";
			public const string QualityDoctorMoreDetails = "http://www.communityplan.example/content/dam/communityplan/plandocuments/benefits/IA_Quality_Program_Overview.pdf";
			public const string LookupBoardCertification = "https://www.certificationmatters.org";
		}

		public static class RenmeFenAuthentication
		{
			/// <summary>
			/// These are the same two hosts that the CandS handbook addresses use for stage and
			/// production.
			/// </summary>
			public const string Stage = "https://systest3.memberportal.example";
			public const string Prod = "https://www.memberportal.example";
		}

		public static class AEM
		{
			/// <summary>
			/// AEM_HOST_PROD and AEM_HOST are equal. The shared URLs below are built from AEM_HOST
			/// only, so changing AEM_HOST_PROD alone moves none of them.
			/// </summary>
			public const string AEM_HOST_PROD = "https://www.member-id.example/content/pages/gehub";
			public const string AEM_HOST = "https://www.member-id.example/content/pages/gehub";

			#region Shared Urls
			/// <summary>
			/// Each shared URL is AEM_HOST plus a page path and HTTP_LANGUAGE=EN, folded at compile
			/// time. For example, PRIVACY_POLICY is AEM_HOST followed by
			/// /PrivacyDomestic?HTTP_LANGUAGE=EN.
			/// </summary>
			public const string PRIVACY_POLICY = AEM_HOST + "/PrivacyDomestic?HTTP_LANGUAGE=EN";
			public const string GLOBAL_PRIVACY_POLICY = AEM_HOST + "/Mobileprivacy?HTTP_LANGUAGE=EN";
			public const string EULA = AEM_HOST + "/AppLicense?HTTP_LANGUAGE=EN";
			public const string APPLE_EULA_DOMESTIC = AEM_HOST + "/AppLicenseDomestic?HTTP_LANGUAGE=EN";
			public const string APPLE_EULA_EXPAT = AEM_HOST + "/AppLicenseExpat?HTTP_LANGUAGE=EN";
			public const string GOOGLE_EULA_DOMESTIC = AEM_HOST + "/GooLicenseDomestic?HTTP_LANGUAGE=EN";
			public const string GOOGLE_EULA_EXPAT = AEM_HOST + "/GooLicenseExpat?HTTP_LANGUAGE=EN";
			public const string EULA_ANDROID = AEM_HOST + "/GooLicense?HTTP_LANGUAGE=EN";
			public const string TERMS_OF_USE = AEM_HOST + "/TermsOfUse?HTTP_LANGUAGE=EN";
			public const string HOW_TO_USE_HSA_TITLE = "How to Use My HSA";
			public const string HOW_TO_USE_HSA = AEM_HOST + "/HSAUse?HTTP_LANGUAGE=EN";
			public const string HOW_TO_USE_HRA_TITLE = "How to Use My HRA";
			public const string HOW_TO_USE_HRA = AEM_HOST + "/HRAUseFirst?HTTP_LANGUAGE=EN";
			/// <summary>
			/// The HSA and HRA variants share one title constant; only their URLs differ.
			/// </summary>
			public const string HOW_MY_PLAN_WORK_TITLE = "How My Plan Works";
			public const string HOW_MY_PLAN_WORK_HSA = AEM_HOST + "/HSAWork?HTTP_LANGUAGE=EN";
			public const string HOW_MY_PLAN_WORK_HRA = AEM_HOST + "/HRAWorkFirst?HTTP_LANGUAGE=EN";
			public const string WHAT_AT_DOCTOR_TITLE = "What to Do at the Doctor";
			public const string WHAT_AT_DOCTOR_HSA = AEM_HOST + "/HSADoctor?HTTP_LANGUAGE=EN";
			public const string WHAT_AT_DOCTOR_HRA = AEM_HOST + "/HRADoctor?HTTP_LANGUAGE=EN";
			public const string HELP_COVERAGE_TITLE = "Help with your Coverage";
			public const string HELP_COVERAGE = AEM_HOST + "/HelpCoverage?HTTP_LANGUAGE=EN";
			public const string WHAT_AT_PHARMACY_TITLE = "What to Do at the Pharmacy";
			public const string WHAT_AT_PHARMACY = AEM_HOST + "/Pharmacy?HTTP_LANGUAGE=EN";
			public const string DISCLAIMER = AEM_HOST + "/Nondiscrimination?HTTP_LANGUAGE=EN";
			/// <summary>
			/// This pair duplicates HELP_COVERAGE_TITLE and HELP_COVERAGE exactly.
			/// </summary>
			public const string HELP_WITH_YOUR_COVERAGE_TITLE = "Help with your Coverage";
			public const string HELP_WITH_YOUR_COVERAGE = AEM_HOST + "/HelpCoverage?HTTP_LANGUAGE=EN";
			public const string IMPORTANT_PLAN_DISCLOSURE = AEM_HOST + "/Disclosures?HTTP_LANGUAGE=EN";
			#endregion 
		}

		public static class ProviderSearch
		{
			public const string PROVIDER_SEARCH_DISCLAIMER = AEM.AEM_HOST + "/HCA?HTTP_LANGUAGE=EN";
			/// <summary>
			/// This refers to AEM.IMPORTANT_PLAN_DISCLOSURE instead of repeating the literal, so
			/// the two values cannot drift apart.
			/// </summary>
			public const string IMPORTANT_PLAN_DISCLOSURE = AEM.IMPORTANT_PLAN_DISCLOSURE;

			/// <summary>
			/// This value equals the PROD variant. The STAGE variant uses plain http on port 8080.
			/// </summary>
			public const string CNS_SEARCH_WEBVIEW = "https://secure.providerfinder.example/FADMobileWeb/openFAD.do";
			public const string CNS_SEARCH_WEBVIEW_STAGE = "http://stage-host.carrier.example:8080/FADMobileWeb/openFAD.do";
			public const string CNS_SEARCH_WEBVIEW_PROD = "https://secure.providerfinder.example/FADMobileWeb/openFAD.do";
			public const string CARE_COST_ESTIMATOR_IOWA_WEBVIEW = "https://m.hcestimator.com/ctmobile/secure";
			public const string PREMIUM_DESIGNATION_OVERVIEW =
				"https://www.memberportal.example/content/portal/Member/Assets/Pdfs/Geoaccess/Premium_Program_Overview.pdf";
		}
	}
}
