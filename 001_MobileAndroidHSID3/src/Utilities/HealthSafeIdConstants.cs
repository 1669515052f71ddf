/*
 * Gives managed code access to one Java utility class: its constants, a few mutable static string
 * fields and static helper methods. Most values are C# const fields whose text or numbers are
 * copied into each caller when that caller is compiled. They never reach the Java side at runtime,
 * so they must be kept in step with the Java class by hand. The static properties and methods
 * instead go through the single shared _members table, which finds Java field and method IDs from
 * name-plus-descriptor keys and performs each read, write or call over JNI. The mutable string
 * properties live in Java static fields, so every reader, managed or Java, sees the last value
 * either side wrote.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Utilities
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']"
	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Utilities/HealthSafeIdConstants", DoNotGenerateAcw=true)]
	public class HealthSafeIdConstants : global::Java.Lang.Object
	{

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ACCESS_TOKEN']"
		[Register ("ACCESS_TOKEN")]
		public const string AccessToken = (string) "unknown_data_acc";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ACCOUNT_CONFIRMATION_BOTH_PHONE_AND_EMAIL']"
		[Register ("ACCOUNT_CONFIRMATION_BOTH_PHONE_AND_EMAIL")]
		public const string AccountConfirmationBothPhoneAndEmail = (string) "ACCOUNT_CONFIRMATION_BOTH_PHONE_AND_EMAIL";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ACCOUNT_CONFIRMATION_EMAIL_ONLY']"
		[Register ("ACCOUNT_CONFIRMATION_EMAIL_ONLY")]
		public const string AccountConfirmationEmailOnly = (string) "ACCOUNT_CONFIRMATION_EMAIL_ONLY";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ACCOUNT_RECOVERY_ACCOUNT_LOCKED']"
		[Register ("ACCOUNT_RECOVERY_ACCOUNT_LOCKED")]
		public const string AccountRecoveryAccountLocked = (string) "ACCOUNT_RECOVERY_ACCOUNT_LOCKED";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ACCOUNT_RECOVERY_ACTIVITY']"
		[Register ("ACCOUNT_RECOVERY_ACTIVITY")]
		public const string AccountRecoveryActivity = (string) "ACCOUNT_RECOVERY_ACTIVITY";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ACCOUNT_RECOVERY_FORGOT_PASSWORD']"
		[Register ("ACCOUNT_RECOVERY_FORGOT_PASSWORD")]
		public const string AccountRecoveryForgotPassword = (string) "ACCOUNT_RECOVERY_FORGOT_PASSWORD";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ACCOUNT_RECOVERY_FORGOT_USERNAME']"
		[Register ("ACCOUNT_RECOVERY_FORGOT_USERNAME")]
		public const string AccountRecoveryForgotUsername = (string) "ACCOUNT_RECOVERY_FORGOT_USERNAME";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ACCOUNT_RECOVERY_GET_CAPTCHA_URL']"
		[Register ("ACCOUNT_RECOVERY_GET_CAPTCHA_URL")]
		public const string AccountRecoveryGetCaptchaUrl = (string) "/protected/captcha";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ACCOUNT_RECOVERY_NOT_AVAILABLE']"
		[Register ("ACCOUNT_RECOVERY_NOT_AVAILABLE")]
		public const string AccountRecoveryNotAvailable = (string) "ACCOUNT_RECOVERY_NOT_AVAILABLE";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ACCOUNT_RECOVERY_REQUEST_CODE']"
		[Register ("ACCOUNT_RECOVERY_REQUEST_CODE")]
		public const int AccountRecoveryRequestCode = (int) 11;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ACCOUNT_RECOVERY_UPDATE_ACCOUNT']"
		[Register ("ACCOUNT_RECOVERY_UPDATE_ACCOUNT")]
		public const string AccountRecoveryUpdateAccount = (string) "ACCOUNT_RECOVERY_UPDATE_ACCOUNT";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_ACCOUNT_LOCK_OUT_TAG']"
		[Register ("ADOBE_ANALYTICS_ACCOUNT_LOCK_OUT_TAG")]
		public const string AdobeAnalyticsAccountLockOutTag = (string) "dordedex:health4me:recovery:account lockcout";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_FORGOT_PASS_RESET_PASSWORD_TAG']"
		[Register ("ADOBE_ANALYTICS_FORGOT_PASS_RESET_PASSWORD_TAG")]
		public const string AdobeAnalyticsForgotPassResetPasswordTag = (string) "dordedex:health4me:recovery:reset password";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_FORGOT_PASS_SECURITY_QUESTIONS_TAG']"
		[Register ("ADOBE_ANALYTICS_FORGOT_PASS_SECURITY_QUESTIONS_TAG")]
		public const string AdobeAnalyticsForgotPassSecurityQuestionsTag = (string) "dordedex:health4me:recovery:security questions";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_FORGOT_PASS_SEND_SMS_TAG']"
		[Register ("ADOBE_ANALYTICS_FORGOT_PASS_SEND_SMS_TAG")]
		public const string AdobeAnalyticsForgotPassSendSmsTag = (string) "dordedex:health4me:recovery:confirm phone";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_FORGOT_PASS_TAG']"
		[Register ("ADOBE_ANALYTICS_FORGOT_PASS_TAG")]
		public const string AdobeAnalyticsForgotPassTag = (string) "dordedex:health4me:recovery:password recovery";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_FORGOT_PASS_VERIFY_SMS_TAG']"
		[Register ("ADOBE_ANALYTICS_FORGOT_PASS_VERIFY_SMS_TAG")]
		public const string AdobeAnalyticsForgotPassVerifySmsTag = (string) "dordedex:health4me:recovery:enter phone code";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_FORGOT_USERNAME_TAG']"
		[Register ("ADOBE_ANALYTICS_FORGOT_USERNAME_TAG")]
		public const string AdobeAnalyticsForgotUsernameTag = (string) "dordedex:health4me:recovery:user name recovery";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_FORGOT_USERNAME_THANK_YOU_TAG']"
		[Register ("ADOBE_ANALYTICS_FORGOT_USERNAME_THANK_YOU_TAG")]
		public const string AdobeAnalyticsForgotUsernameThankYouTag = (string) "dordedex:health4me:recovery:user name thankyou";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_HSID_BROADCAST']"
		[Register ("ADOBE_ANALYTICS_HSID_BROADCAST")]
		public const string AdobeAnalyticsHsidBroadcast = (string) "adobeAnalyticsHSIDBroadcast";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_LINK_TAG']"
		[Register ("ADOBE_ANALYTICS_LINK_TAG")]
		public const string AdobeAnalyticsLinkTag = (string) "adobeAnalyticsLinkTag";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_LOGIN_CODE_VERIFICATION_TAG']"
		[Register ("ADOBE_ANALYTICS_LOGIN_CODE_VERIFICATION_TAG")]
		public const string AdobeAnalyticsLoginCodeVerificationTag = (string) "dordedex:health4me:login:complete-confirm phone";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_LOGIN_CONFIRM_EMAIL_TAG']"
		[Register ("ADOBE_ANALYTICS_LOGIN_CONFIRM_EMAIL_TAG")]
		public const string AdobeAnalyticsLoginConfirmEmailTag = (string) "dordedex:health4me:login:complete-confirm email";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_LOGIN_CONFIRM_RECOVERY_TAG']"
		[Register ("ADOBE_ANALYTICS_LOGIN_CONFIRM_RECOVERY_TAG")]
		public const string AdobeAnalyticsLoginConfirmRecoveryTag = (string) "dordedex:health4me:login:confirm recovery";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_LOGIN_FAILURE_GET_PLANS_SERVER_ERROR_TAG']"
		[Register ("ADOBE_ANALYTICS_LOGIN_FAILURE_GET_PLANS_SERVER_ERROR_TAG")]
		public const string AdobeAnalyticsLoginFailureGetPlansServerErrorTag = (string) "dordedex:health4me:login:getPlansServerError";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_LOGIN_FAILURE_GET_PLANS_TIMEOUT_TAG']"
		[Register ("ADOBE_ANALYTICS_LOGIN_FAILURE_GET_PLANS_TIMEOUT_TAG")]
		public const string AdobeAnalyticsLoginFailureGetPlansTimeoutTag = (string) "dordedex:health4me:login:getPlansTimeout";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_LOGIN_FAILURE_GET_PLANS_ZERO_PLANS_TAG']"
		[Register ("ADOBE_ANALYTICS_LOGIN_FAILURE_GET_PLANS_ZERO_PLANS_TAG")]
		public const string AdobeAnalyticsLoginFailureGetPlansZeroPlansTag = (string) "dordedex:health4me:login:getPlans ZeroPlans";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_LOGIN_FAILURE_SECURE_AUTH_ERROR_CODE_TAG']"
		[Register ("ADOBE_ANALYTICS_LOGIN_FAILURE_SECURE_AUTH_ERROR_CODE_TAG")]
		public const string AdobeAnalyticsLoginFailureSecureAuthErrorCodeTag = (string) "dordedex:health4me:login:Authenticate";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_LOGIN_FAILURE_SECURE_AUTH_SERVER_ERROR_TAG']"
		[Register ("ADOBE_ANALYTICS_LOGIN_FAILURE_SECURE_AUTH_SERVER_ERROR_TAG")]
		public const string AdobeAnalyticsLoginFailureSecureAuthServerErrorTag = (string) "dordedex:health4me:login:AuthenticateServerError";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_LOGIN_FAILURE_SECURE_AUTH_TIMEOUT_TAG']"
		[Register ("ADOBE_ANALYTICS_LOGIN_FAILURE_SECURE_AUTH_TIMEOUT_TAG")]
		public const string AdobeAnalyticsLoginFailureSecureAuthTimeoutTag = (string) "dordedex:health4me:login:AuthenticateTimeout";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_LOGIN_FAILURE_SITEMINDER_BAD_CREDENTAILS_TAG']"
		[Register ("ADOBE_ANALYTICS_LOGIN_FAILURE_SITEMINDER_BAD_CREDENTAILS_TAG")]
		public const string AdobeAnalyticsLoginFailureSiteminderBadCredentailsTag = (string) "dordedex:health4me:login:SiteMinderBadCredentails";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_LOGIN_FAILURE_SITEMINDER_SERVER_ERROR_TAG']"
		[Register ("ADOBE_ANALYTICS_LOGIN_FAILURE_SITEMINDER_SERVER_ERROR_TAG")]
		public const string AdobeAnalyticsLoginFailureSiteminderServerErrorTag = (string) "dordedex:health4me:login:SiteMinderServerError";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_LOGIN_FAILURE_SITEMINDER_TIMEOUT_TAG']"
		[Register ("ADOBE_ANALYTICS_LOGIN_FAILURE_SITEMINDER_TIMEOUT_TAG")]
		public const string AdobeAnalyticsLoginFailureSiteminderTimeoutTag = (string) "dordedex:health4me:login:SiteMinderTimeout";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_LOGIN_FAILURE_VERIFICATION_SERVER_ERROR_TAG']"
		[Register ("ADOBE_ANALYTICS_LOGIN_FAILURE_VERIFICATION_SERVER_ERROR_TAG")]
		public const string AdobeAnalyticsLoginFailureVerificationServerErrorTag = (string) "dordedex:health4me:login:ProfileStatusServerError";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_LOGIN_FAILURE_VERIFICATION_TIMEOUT_TAG']"
		[Register ("ADOBE_ANALYTICS_LOGIN_FAILURE_VERIFICATION_TIMEOUT_TAG")]
		public const string AdobeAnalyticsLoginFailureVerificationTimeoutTag = (string) "dordedex:health4me:login:ProfileStatusTimeout";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_LOGIN_NO_ACCOUNT_RECOVERY_THANK_YOU_PAGE_TAG']"
		[Register ("ADOBE_ANALYTICS_LOGIN_NO_ACCOUNT_RECOVERY_THANK_YOU_PAGE_TAG")]
		public const string AdobeAnalyticsLoginNoAccountRecoveryThankYouPageTag = (string) "dordedex:health4me:recovery:thankyou page";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_LOGIN_PLAN_SELECTION_TAG']"
		[Register ("ADOBE_ANALYTICS_LOGIN_PLAN_SELECTION_TAG")]
		public const string AdobeAnalyticsLoginPlanSelectionTag = (string) "dordedex:health4me:login:plan selection";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_LOGIN_SSO_FAILURE_TAG']"
		[Register ("ADOBE_ANALYTICS_LOGIN_SSO_FAILURE_TAG")]
		public const string AdobeAnalyticsLoginSsoFailureTag = (string) "dordedex:health4me:login:sso failure";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_LOGIN_SSO_FAILURE_WITH_ERROR_CODE_TAG']"
		[Register ("ADOBE_ANALYTICS_LOGIN_SSO_FAILURE_WITH_ERROR_CODE_TAG")]
		public const string AdobeAnalyticsLoginSsoFailureWithErrorCodeTag = (string) "dordedex:health4me:login:sso authenticate";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_LOGIN_SSO_SEARCH_EMPLOYER_PAGE_TAG']"
		[Register ("ADOBE_ANALYTICS_LOGIN_SSO_SEARCH_EMPLOYER_PAGE_TAG")]
		public const string AdobeAnalyticsLoginSsoSearchEmployerPageTag = (string) "dordedex:health4me:login:sso employer search";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_LOGIN_SSO_STARTED_FROM_EXTERNAL_SOURCE_TAG']"
		[Register ("ADOBE_ANALYTICS_LOGIN_SSO_STARTED_FROM_EXTERNAL_SOURCE_TAG")]
		public const string AdobeAnalyticsLoginSsoStartedFromExternalSourceTag = (string) "dordedex:health4me:login:sso external browser";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_LOGIN_SSO_STARTED_FROM_IN_APP_TAG']"
		[Register ("ADOBE_ANALYTICS_LOGIN_SSO_STARTED_FROM_IN_APP_TAG")]
		public const string AdobeAnalyticsLoginSsoStartedFromInAppTag = (string) "dordedex:health4me:login:sso employer login";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_LOGIN_SSO_SUCCESSFUL_TAG']"
		[Register ("ADOBE_ANALYTICS_LOGIN_SSO_SUCCESSFUL_TAG")]
		public const string AdobeAnalyticsLoginSsoSuccessfulTag = (string) "dordedex:health4me:login:sso success";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_LOGIN_SUCCESSFUL_TAG']"
		[Register ("ADOBE_ANALYTICS_LOGIN_SUCCESSFUL_TAG")]
		public const string AdobeAnalyticsLoginSuccessfulTag = (string) "dordedex:health4me:login: login success";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_LOGIN_TAG']"
		[Register ("ADOBE_ANALYTICS_LOGIN_TAG")]
		public const string AdobeAnalyticsLoginTag = (string) "dordedex:health4me:login";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_REG_AGE_VERIFICATION_TAG']"
		[Register ("ADOBE_ANALYTICS_REG_AGE_VERIFICATION_TAG")]
		public const string AdobeAnalyticsRegAgeVerificationTag = (string) "dordedex:health4me:registration:user age verification";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_REG_CODE_VERIFICATION_TAG']"
		[Register ("ADOBE_ANALYTICS_REG_CODE_VERIFICATION_TAG")]
		public const string AdobeAnalyticsRegCodeVerificationTag = (string) "dordedex:health4me:registration:complete-confirm phone";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_REG_COMPLETE_TAG']"
		[Register ("ADOBE_ANALYTICS_REG_COMPLETE_TAG")]
		public const string AdobeAnalyticsRegCompleteTag = (string) "dordedex:health4me:registration:complete";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_REG_CONFIRM_EMAIL_TAG']"
		[Register ("ADOBE_ANALYTICS_REG_CONFIRM_EMAIL_TAG")]
		public const string AdobeAnalyticsRegConfirmEmailTag = (string) "dordedex:health4me:registration:complete-confirm email";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_REG_CONFIRM_RECOVERY_TAG']"
		[Register ("ADOBE_ANALYTICS_REG_CONFIRM_RECOVERY_TAG")]
		public const string AdobeAnalyticsRegConfirmRecoveryTag = (string) "dordedex:health4me:registration:confirm recovery";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_REG_CREATE_USER_AND_PASS_TAG']"
		[Register ("ADOBE_ANALYTICS_REG_CREATE_USER_AND_PASS_TAG")]
		public const string AdobeAnalyticsRegCreateUserAndPassTag = (string) "dordedex:health4me:registration:create username and password";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_REG_EMAIL_AND_PHONE_TAG']"
		[Register ("ADOBE_ANALYTICS_REG_EMAIL_AND_PHONE_TAG")]
		public const string AdobeAnalyticsRegEmailAndPhoneTag = (string) "dordedex:health4me:registration:setup account recovery";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_REG_SYNEVAN_CONVERT_TAG']"
		[Register ("ADOBE_ANALYTICS_REG_SYNEVAN_CONVERT_TAG")]
		public const string AdobeAnalyticsRegSynevanConvertTag = (string) "dordedex:health4me:registration:thankyou page";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_REG_PERSONAL_INFO_TAG']"
		[Register ("ADOBE_ANALYTICS_REG_PERSONAL_INFO_TAG")]
		public const string AdobeAnalyticsRegPersonalInfoTag = (string) "dordedex:health4me:registration:start";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_REG_SECURITY_QUESTIONS_TAG']"
		[Register ("ADOBE_ANALYTICS_REG_SECURITY_QUESTIONS_TAG")]
		public const string AdobeAnalyticsRegSecurityQuestionsTag = (string) "dordedex:health4me:registration:security questions";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_REG_SINGLE_CONFIRMATION_EDIT_EMAIL_BUTTON_CLICK']"
		[Register ("ADOBE_ANALYTICS_REG_SINGLE_CONFIRMATION_EDIT_EMAIL_BUTTON_CLICK")]
		public const string AdobeAnalyticsRegSingleConfirmationEditEmailButtonClick = (string) "health4me:confirm account method: email edit";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_REG_SINGLE_CONFIRMATION_EDIT_PHONE_BUTTON_CLICK']"
		[Register ("ADOBE_ANALYTICS_REG_SINGLE_CONFIRMATION_EDIT_PHONE_BUTTON_CLICK")]
		public const string AdobeAnalyticsRegSingleConfirmationEditPhoneButtonClick = (string) "health4me:confirm account method: phone edit";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_REG_TERMS_AND_CONDITIONS_TAG']"
		[Register ("ADOBE_ANALYTICS_REG_TERMS_AND_CONDITIONS_TAG")]
		public const string AdobeAnalyticsRegTermsAndConditionsTag = (string) "dordedex:health4me:registration:terms and conditions";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_SITE_SECTION_REGISTRATION_TAG']"
		[Register ("ADOBE_ANALYTICS_SITE_SECTION_REGISTRATION_TAG")]
		public const string AdobeAnalyticsSiteSectionRegistrationTag = (string) "registration";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_SITE_SECTION_TAG']"
		[Register ("ADOBE_ANALYTICS_SITE_SECTION_TAG")]
		public const string AdobeAnalyticsSiteSectionTag = (string) "adobeAnalyticsSiteSectionTag";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_TAG']"
		[Register ("ADOBE_ANALYTICS_TAG")]
		public const string AdobeAnalyticsTag = (string) "adobeAnalyticsTag";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_UPDATE_ACCOUNT_EMAIL_TAG']"
		[Register ("ADOBE_ANALYTICS_UPDATE_ACCOUNT_EMAIL_TAG")]
		public const string AdobeAnalyticsUpdateAccountEmailTag = (string) "dordedex:health4me:settings:update email";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_UPDATE_ACCOUNT_PASSWORD_TAG']"
		[Register ("ADOBE_ANALYTICS_UPDATE_ACCOUNT_PASSWORD_TAG")]
		public const string AdobeAnalyticsUpdateAccountPasswordTag = (string) "dordedex:health4me:settings:update password";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_UPDATE_ACCOUNT_SECURITY_QUESTIONS_TAG']"
		[Register ("ADOBE_ANALYTICS_UPDATE_ACCOUNT_SECURITY_QUESTIONS_TAG")]
		public const string AdobeAnalyticsUpdateAccountSecurityQuestionsTag = (string) "dordedex:health4me:settings:update security";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_UPDATE_ACCOUNT_SETTINGS_TAG']"
		[Register ("ADOBE_ANALYTICS_UPDATE_ACCOUNT_SETTINGS_TAG")]
		public const string AdobeAnalyticsUpdateAccountSettingsTag = (string) "dordedex:health4me:settings:settings";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_ANALYTICS_UPDATE_CHOOSE_RECOVERY_METHOD_TAG']"
		[Register ("ADOBE_ANALYTICS_UPDATE_CHOOSE_RECOVERY_METHOD_TAG")]
		public const string AdobeAnalyticsUpdateChooseRecoveryMethodTag = (string) "dordedex:health4me:settings:choose recovery";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_TAGGING_HSID_LOGIN_USING_BIOMETRIC_PAGE']"
		[Register ("ADOBE_TAGGING_HSID_LOGIN_USING_BIOMETRIC_PAGE")]
		public const string AdobeTaggingHsidLoginUsingBiometricPage = (string) "dordedex:health4me:login:login using biometric id";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_TAGGING_HSID_REGISTRATION_HEALTHSAFE_ID_EXISTS_FOR_USER_PAGE']"
		[Register ("ADOBE_TAGGING_HSID_REGISTRATION_HEALTHSAFE_ID_EXISTS_FOR_USER_PAGE")]
		public const string AdobeTaggingHsidRegistrationHealthsafeIdExistsForUserPage = (string) "dordedex:health4me:registration:healthsafeid exists for user";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ADOBE_TAGGING_HSID_REGISTRATION_USER_CONVERTED_TO_HEALTHSAFE_PAGE']"
		[Register ("ADOBE_TAGGING_HSID_REGISTRATION_USER_CONVERTED_TO_HEALTHSAFE_PAGE")]
		public const string AdobeTaggingHsidRegistrationUserConvertedToHealthsafePage = (string) "dordedex:health4me:registration:user converted to healthsafeid";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='APP_ENVIRONMENT']"
		[Register ("APP_ENVIRONMENT")]
		public const string AppEnvironment = (string) "APP_ENVIRONMENT";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='BASIC_ACCOUNT_LOCK']"
		[Register ("BASIC_ACCOUNT_LOCK")]
		public const string BasicAccountLock = (string) "BASIC_ACCOUNT_LOCK";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='CACHE_ID']"
		[Register ("CACHE_ID")]
		public const string CacheId = (string) "CACHE_ID";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='CALLING_ACTIVITY']"
		[Register ("CALLING_ACTIVITY")]
		public const string CallingActivity = (string) "CALLING_ACTIVITY";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='CALLING_FRAGMENT']"
		[Register ("CALLING_FRAGMENT")]
		public const string CallingFragment = (string) "CALLING_FRAGMENT";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='CHOOSE_A_RECOVERY_METHOD_FRAGMENT']"
		[Register ("CHOOSE_A_RECOVERY_METHOD_FRAGMENT")]
		public const string ChooseARecoveryMethodFragment = (string) "CHOOSE_A_RECOVERY_METHOD_FRAGMENT";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='CLIENT_ID']"
		[Register ("CLIENT_ID")]
		public const string ClientId = (string) "clientId";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='CONFIRMED_ACCOUNT_WITH_PHONE']"
		[Register ("CONFIRMED_ACCOUNT_WITH_PHONE")]
		public const string ConfirmedAccountWithPhone = (string) "CONFIRMED_ACCOUNT_WITH_PHONE";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='DEV1_ENVIRONMENT']"
		[Register ("DEV1_ENVIRONMENT")]
		public const string Dev1Environment = (string) "DEV1";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='DEV2_ENVIRONMENT']"
		[Register ("DEV2_ENVIRONMENT")]
		public const string Dev2Environment = (string) "DEV2";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ENCRYPTED_UUID']"
		[Register ("ENCRYPTED_UUID")]
		public static String EncryptedUuid {
			// Every read crosses JNI and nothing is cached on the managed side, so a value
			// assigned by Java code is visible on the very next read.
			get {
				// The key splits at its first dot into the Java field name and its JNI type
				// descriptor, which must match the Java declaration exactly or the lookup fails.
				// GetObjectValue returns a local reference. TransferLocalRef hands that reference
				// to GetString, which copies the characters into a managed string and releases the
				// reference. A null Java field gives a zero handle and so a null result.
				return JNIEnv.GetString (_members.StaticFields.GetObjectValue ("ENCRYPTED_UUID.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Assignment replaces the value of the Java static field itself, for all code in the
			// process, rather than a managed copy.
			set {
				// NewString creates a Java string and returns a local reference owned by this
				// setter; a null value yields a zero handle, which stores null into the field.
				IntPtr native_value = JNIEnv.NewString (value);
				// The try/finally makes the release below unconditional, so a failed field write
				// still frees the local reference instead of leaving it in the finite JNI local
				// reference table.
				try {
					// JniObjectReference only wraps the raw handle and does not take ownership of
					// it. The Java field keeps its own reference to the string object, so the
					// value stays stored after the local handle is deleted.
					_members.StaticFields.SetValue ("ENCRYPTED_UUID.Ljava/lang/String;", new JniObjectReference (native_value));
				} finally {
					// Frees only this setter's temporary handle; the string object remains
					// reachable through the static field.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ENVIRONMENT']"
		[Register ("ENVIRONMENT")]
		public const string Environment = (string) "environment";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='ENV_REQUEST_CODE']"
		[Register ("ENV_REQUEST_CODE")]
		public const int EnvRequestCode = (int) 22;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='FORGOT_PASSWORD_FRAGMENT']"
		[Register ("FORGOT_PASSWORD_FRAGMENT")]
		public const string ForgotPasswordFragment = (string) "FORGOT_PASSWORD_FRAGMENT";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='FORGOT_PASSWORD_GET_USER_PROFILE_PROTECTED_URL']"
		[Register ("FORGOT_PASSWORD_GET_USER_PROFILE_PROTECTED_URL")]
		public const string ForgotPasswordGetUserProfileProtectedUrl = (string) "/protected/user/list";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='FORGOT_PASSWORD_GET_USER_PROFILE_SECURE_URL']"
		[Register ("FORGOT_PASSWORD_GET_USER_PROFILE_SECURE_URL")]
		public const string ForgotPasswordGetUserProfileSecureUrl = (string) "/secure/user/list";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='FORGOT_PASSWORD_PHONE_SEND_SMS_FRAGMENT']"
		[Register ("FORGOT_PASSWORD_PHONE_SEND_SMS_FRAGMENT")]
		public const string ForgotPasswordPhoneSendSmsFragment = (string) "FORGOT_PASSWORD_PHONE_SEND_SMS_FRAGMENT";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='FORGOT_PASSWORD_PHONE_VERIFY_SMS_FRAGMENT']"
		[Register ("FORGOT_PASSWORD_PHONE_VERIFY_SMS_FRAGMENT")]
		public const string ForgotPasswordPhoneVerifySmsFragment = (string) "FORGOT_PASSWORD_PHONE_VERIFY_SMS_FRAGMENT";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='FORGOT_PASSWORD_RESET_PASSWORD_URL']"
		[Register ("FORGOT_PASSWORD_RESET_PASSWORD_URL")]
		public const string ForgotPasswordResetPasswordUrl = (string) "/protected/profile/key";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='FORGOT_PASSWORD_SECURITY_QUESTIONS_URL']"
		[Register ("FORGOT_PASSWORD_SECURITY_QUESTIONS_URL")]
		public const string ForgotPasswordSecurityQuestionsUrl = (string) "/protected/user/challenges";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='FORGOT_PASSWORD_SEND_SMS_URL']"
		[Register ("FORGOT_PASSWORD_SEND_SMS_URL")]
		public const string ForgotPasswordSendSmsUrl = (string) "/protected/account/sms/verf";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='FORGOT_PASSWORD_VALIDATE_CAPTCHA_AND_USERNAME_URL']"
		[Register ("FORGOT_PASSWORD_VALIDATE_CAPTCHA_AND_USERNAME_URL")]
		public const string ForgotPasswordValidateCaptchaAndUsernameUrl = (string) "/protected/captcha/valid/username";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='FORGOT_PASSWORD_VERIFY_SMS_URL']"
		[Register ("FORGOT_PASSWORD_VERIFY_SMS_URL")]
		public const string ForgotPasswordVerifySmsUrl = (string) "/protected/account/sms/auth";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='FORGOT_USERNAME_FRAGMENT']"
		[Register ("FORGOT_USERNAME_FRAGMENT")]
		public const string ForgotUsernameFragment = (string) "FORGOT_USERNAME_FRAGMENT";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='FORGOT_USERNAME_VALIDATE_CAPTCHA_AND_DETAILS_URL']"
		[Register ("FORGOT_USERNAME_VALIDATE_CAPTCHA_AND_DETAILS_URL")]
		public const string ForgotUsernameValidateCaptchaAndDetailsUrl = (string) "/protected/userid/lookup";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='OBMENIX_TARGET_PORTAL']"
		[Register ("OBMENIX_TARGET_PORTAL")]
		public const string ObmenixTargetPortal = (string) "OBMENIX";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='GE_EMPLOYER_LIST']"
		[Register ("GE_EMPLOYER_LIST")]
		public static IList<string> GeEmployerList {
			// Read-only from managed code: there is no setter, so the Java array reference can't
			// be replaced from this side.
			get {
				// The descriptor [Ljava/lang/String; names a Java String array. FromJniHandle
				// wraps the returned local reference as a managed IList<string>, and
				// TransferLocalRef gives it responsibility for releasing that reference. Each
				// property access performs a new JNI field read, so read it once into a local when
				// iterating rather than in the loop condition.
				return JavaArray<string>.FromJniHandle (_members.StaticFields.GetObjectValue ("GE_EMPLOYER_LIST.[Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='H4ME_EULA']"
		[Register ("H4ME_EULA")]
		public const string H4meEula = (string) "H4ME_EULA";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='H4ME_EULA_EXPAT']"
		[Register ("H4ME_EULA_EXPAT")]
		public const string H4meEulaExpat = (string) "H4ME_EULA_EXPAT";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='H4ME_EULA_EXPAT_URL']"
		[Register ("H4ME_EULA_EXPAT_URL")]
		public const string H4meEulaExpatUrl = (string) "https://www.identity-portal.example/content/pages/obmenix/GooLicenseExpat?HTTP_LANGUAGE=EN";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='H4ME_EULA_URL']"
		[Register ("H4ME_EULA_URL")]
		public const string H4meEulaUrl = (string) "https://www.identity-portal.example/content/pages/obmenix/GooLicenseDomestic?HTTP_LANGUAGE=EN";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='H4ME_PRIVACY_POLICY']"
		[Register ("H4ME_PRIVACY_POLICY")]
		public const string H4mePrivacyPolicy = (string) "H4ME_PRIVACY_POLICY";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='H4ME_PRIVACY_POLICY_EXPAT']"
		[Register ("H4ME_PRIVACY_POLICY_EXPAT")]
		public const string H4mePrivacyPolicyExpat = (string) "H4ME_PRIVACY_POLICY_EXPAT";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='H4ME_PRIVACY_POLICY_EXPAT_URL']"
		[Register ("H4ME_PRIVACY_POLICY_EXPAT_URL")]
		public const string H4mePrivacyPolicyExpatUrl = (string) "https://www.identity-portal.example/content/pages/obmenix/Mobileprivacy?HTTP_LANGUAGE=EN";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='H4ME_PRIVACY_POLICY_URL']"
		[Register ("H4ME_PRIVACY_POLICY_URL")]
		public const string H4mePrivacyPolicyUrl = (string) "https://www.identity-portal.example/content/pages/obmenix/PrivacyDomestic?HTTP_LANGUAGE=EN";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='HIDE_CONTINUE_AS_DORLEZO_USER_BUTTON']"
		[Register ("HIDE_CONTINUE_AS_DORLEZO_USER_BUTTON")]
		public const string HideContinueAsDorlezoUserButton = (string) "HIDE_CONTINUE_AS_DORLEZO_USER_BUTTON";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='HIDE_ENVIROMENT_SWITCH']"
		[Register ("HIDE_ENVIROMENT_SWITCH")]
		public const string HideEnviromentSwitch = (string) "HIDE_ENVIROMENT_SWITCH";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='HSID_CONSUMER_COMMUNICATION_URL']"
		[Register ("HSID_CONSUMER_COMMUNICATION_URL")]
		public const string HsidConsumerCommunicationUrl = (string) "https://www.identity-portal.example/content/pages/obmenix/ConsumerCommunications?HTTP_LANGUAGE=EN";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='HSID_OBMENIX_SSO_LOGIN']"
		[Register ("HSID_OBMENIX_SSO_LOGIN")]
		public const string HsidObmenixSsoLogin = (string) "/sso";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='HSID_OBMENIX_USER_PLANS']"
		[Register ("HSID_OBMENIX_USER_PLANS")]
		public const string HsidObmenixUserPlans = (string) "user/plans";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='HSID_LEGAL']"
		[Register ("HSID_LEGAL")]
		public const string HsidLegal = (string) "hsid";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='HSID_OIDC_AUTH_CODE_URL']"
		[Register ("HSID_OIDC_AUTH_CODE_URL")]
		public const string HsidOidcAuthCodeUrl = (string) "/authentication/oidc/native";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='HSID_OIDC_AUTH_PROD_URL']"
		[Register ("HSID_OIDC_AUTH_PROD_URL")]
		public const string HsidOidcAuthProdUrl = (string) "https://hsid-authsvc.example/";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='HSID_OIDC_AUTH_STAGE_URL']"
		[Register ("HSID_OIDC_AUTH_STAGE_URL")]
		public const string HsidOidcAuthStageUrl = (string) "https://stg-hsid-authsvc.example/";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='HSID_OIDC_AUTH_TOKEN_URL']"
		[Register ("HSID_OIDC_AUTH_TOKEN_URL")]
		public const string HsidOidcAuthTokenUrl = (string) "/as/token.oauth2";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='HSID_OIDC_PROD_BASE_URL']"
		[Register ("HSID_OIDC_PROD_BASE_URL")]
		public const string HsidOidcProdBaseUrl = (string) "https://gateway.example";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='HSID_OIDC_STAGE_BASE_URL']"
		[Register ("HSID_OIDC_STAGE_BASE_URL")]
		public const string HsidOidcStageBaseUrl = (string) "https://gateway-stage.example";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='HSID_PRIVACY_POLICY_URL']"
		[Register ("HSID_PRIVACY_POLICY_URL")]
		public const string HsidPrivacyPolicyUrl = (string) "https://www.identity-portal.example/content/pages/obmenix/PrivacyPolicy?HTTP_LANGUAGE=EN";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='HSID_REDIRECT_URL']"
		[Register ("HSID_REDIRECT_URL")]
		public const string HsidRedirectUrl = (string) "http://hsid-auth-svc.example/serverside";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='HSID_TERMS_OF_USE_URL']"
		[Register ("HSID_TERMS_OF_USE_URL")]
		public const string HsidTermsOfUseUrl = (string) "https://www.identity-portal.example/content/pages/obmenix/TermsOfUse?HTTP_LANGUAGE=EN";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='HSID_TEXTING_TERMS_URL']"
		[Register ("HSID_TEXTING_TERMS_URL")]
		public const string HsidTextingTermsUrl = (string) "https://www.identity-portal.example/content/pages/obmenix/TextingTerms?HTTP_LANGUAGE=EN";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='HTTP_ERRORURL']"
		[Register ("HTTP_ERRORURL")]
		public const string HttpErrorurl = (string) "";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='HUB_LOGIN_PREFETCH']"
		[Register ("HUB_LOGIN_PREFETCH")]
		public const string HubLoginPrefetch = (string) "/login/prefetch";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='INTEGRATING_APP_LEGAL']"
		[Register ("INTEGRATING_APP_LEGAL")]
		public const string IntegratingAppLegal = (string) "integratingApp";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='IS_LEGAL_ACCEPTED']"
		[Register ("IS_LEGAL_ACCEPTED")]
		public const string IsLegalAccepted = (string) "IS_LEGAL_ACCEPTED";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='JSESSION_COOKIE']"
		[Register ("JSESSION_COOKIE")]
		public const string JsessionCookie = (string) "jSessionCookie";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='JSON_STRING']"
		[Register ("JSON_STRING")]
		public const string JsonString = (string) "JSON_STRING";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='KEY_NAME']"
		[Register ("KEY_NAME")]
		public const string KeyName = (string) "ge_hub_login_key";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='LANGUAGE_ACCESSIBILITY_URL']"
		[Register ("LANGUAGE_ACCESSIBILITY_URL")]
		public const string LanguageAccessibilityUrl = (string) "https://www.health-plan.example/legal/accessibility";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='LANGUAGE_ASSISTANCE_URL']"
		[Register ("LANGUAGE_ASSISTANCE_URL")]
		public const string LanguageAssistanceUrl = (string) "https://www.health-plan.example/legal/nondiscrimination-and-language-assistance-notices";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='LATEST_LEGAL_DATE_URL']"
		[Register ("LATEST_LEGAL_DATE_URL")]
		public const string LatestLegalDateUrl = (string) "/content/healthsafeid/obmenix/signin?HTTP_LANGUAGE=en";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='IXMELIA_TARGET_PORTAL']"
		[Register ("IXMELIA_TARGET_PORTAL")]
		public const string IxmeliaTargetPortal = (string) "IXMELIA";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='LEARN_MORE_URL']"
		[Register ("LEARN_MORE_URL")]
		public const string LearnMoreUrl = (string) "https://www.identity-portal.example/content/pages/obmenix/LearnMore?HTTP_LANGUAGE=EN";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='LEGAL_ACCEPTED_DATE_URL']"
		[Register ("LEGAL_ACCEPTED_DATE_URL")]
		public const string LegalAcceptedDateUrl = (string) "/protected/userid";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='LEGAL_WEB_VIEW_ACTIVITY_REQUEST_CODE']"
		[Register ("LEGAL_WEB_VIEW_ACTIVITY_REQUEST_CODE")]
		public const int LegalWebViewActivityRequestCode = (int) 66;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='LOGIN_AUTH_API']"
		[Register ("LOGIN_AUTH_API")]
		public const string LoginAuthApi = (string) "/secure/authenticate";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='LOGIN_EMPLOYER_SSO_FRAGMENT']"
		[Register ("LOGIN_EMPLOYER_SSO_FRAGMENT")]
		public const string LoginEmployerSsoFragment = (string) "LOGIN_EMPLOYER_SSO_FRAGMENT";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='LOGIN_EXTRA_INFO_FRAGMENT']"
		[Register ("LOGIN_EXTRA_INFO_FRAGMENT")]
		public const string LoginExtraInfoFragment = (string) "LOGIN_EXTRA_INFO_FRAGMENT";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='LOGIN_FRAGMENT']"
		[Register ("LOGIN_FRAGMENT")]
		public const string LoginFragment = (string) "LOGIN_FRAGMENT";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='LOGIN_MULTI_PLAN_FRAGMENT']"
		[Register ("LOGIN_MULTI_PLAN_FRAGMENT")]
		public const string LoginMultiPlanFragment = (string) "LOGIN_MULTI_PLAN_FRAGMENT";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='LOGIN_REQUEST_CODE']"
		[Register ("LOGIN_REQUEST_CODE")]
		public const int LoginRequestCode = (int) 7;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='LOGIN_SITEMINDER_PATH']"
		[Register ("LOGIN_SITEMINDER_PATH")]
		public const string LoginSiteminderPath = (string) "/authazws/AuthRestService/login/SynevanID/OIDAuthentication";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='RENMEFEN_TARGET_PORTAL']"
		[Register ("RENMEFEN_TARGET_PORTAL")]
		public const string RenmefenTargetPortal = (string) "RENMEFEN";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='OIDC_EMAIL_CONFIRMATION_REQUEST']"
		[Register ("OIDC_EMAIL_CONFIRMATION_REQUEST")]
		public const string OidcEmailConfirmationRequest = (string) "/cdm/cust/hsid/oidc-profiles/v2.0/email/verf";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='OIDC_LOGIN_ACCESS_TOKEN']"
		[Register ("OIDC_LOGIN_ACCESS_TOKEN")]
		public static String OidcLoginAccessToken {
			// Fetched from the Java static field on every access; there is no managed backing
			// field that could fall out of step with what Java code wrote.
			get {
				// The descriptor after the dot, Ljava/lang/String;, must stay identical to the
				// Java field's type. A mismatch is only detected when this getter first runs, not
				// when the app starts.
				return JNIEnv.GetString (_members.StaticFields.GetObjectValue ("OIDC_LOGIN_ACCESS_TOKEN.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
			}
			// A write here is immediately visible to Java code that reads the same static field,
			// because both sides share one storage location.
			set {
				// The managed string is converted into a new Java string, and its local reference
				// must be released by this setter.
				IntPtr native_value = JNIEnv.NewString (value);
				// Cleanup sits in finally so that an exception thrown during the JNI write does
				// not skip it.
				try {
					// The field ends up holding its own strong reference to the string. This is
					// why releasing native_value afterwards does not clear the stored value.
					_members.StaticFields.SetValue ("OIDC_LOGIN_ACCESS_TOKEN.Ljava/lang/String;", new JniObjectReference (native_value));
				} finally {
					// Explicit deletion matters on managed threads, which may never return to a
					// Java frame where local references would be released automatically.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='OIDC_LOGIN_REFRESH_TOKEN']"
		[Register ("OIDC_LOGIN_REFRESH_TOKEN")]
		public static String OidcLoginRefreshToken {
			// No caching: two reads separated by a Java-side assignment return different values.
			get {
				// Same name-and-descriptor key shape as the other string properties; only the
				// field name differs, and it must match the Java field's exact spelling.
				return JNIEnv.GetString (_members.StaticFields.GetObjectValue ("OIDC_LOGIN_REFRESH_TOKEN.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Replaces the Java static value for the whole process, so every later read on any
			// thread observes the new string.
			set {
				// Passing null stores a Java null rather than an empty string, because a null
				// managed value becomes a zero handle.
				IntPtr native_value = JNIEnv.NewString (value);
				// The write is guarded so the temporary handle is always released, whether or not
				// SetValue throws.
				try {
					// SetValue resolves the field ID from the key on first use; later writes reuse
					// the resolved ID and only pay for the JNI call.
					_members.StaticFields.SetValue ("OIDC_LOGIN_REFRESH_TOKEN.Ljava/lang/String;", new JniObjectReference (native_value));
				} finally {
					// Releases the per-call local reference; without this, repeated assignments on
					// a long-running managed thread would keep piling up local references.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='OIDC_LOOKUP_USER_BY_USERNAME_REQUEST']"
		[Register ("OIDC_LOOKUP_USER_BY_USERNAME_REQUEST")]
		public const string OidcLookupUserByUsernameRequest = (string) "/cdm/cust/hsid/oidc-profiles/v2.0/list";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='OIDC_LOOKUP_USER_PROFILE_REQUEST']"
		[Register ("OIDC_LOOKUP_USER_PROFILE_REQUEST")]
		public const string OidcLookupUserProfileRequest = (string) "/cdm/cust/hsid/oidc-profiles/v2.0/profile";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='OIDC_USER_PROFILE_UPDATE_EMAIL']"
		[Register ("OIDC_USER_PROFILE_UPDATE_EMAIL")]
		public const string OidcUserProfileUpdateEmail = (string) "/cdm/cust/hsid/oidc-profiles/v2.0/email";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='OIDC_USER_PROFILE_UPDATE_PHONE']"
		[Register ("OIDC_USER_PROFILE_UPDATE_PHONE")]
		public const string OidcUserProfileUpdatePhone = (string) "/cdm/cust/hsid/oidc-profiles/v2.0/phone";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='OIDC_USER_SMS_CODE_REQUEST']"
		[Register ("OIDC_USER_SMS_CODE_REQUEST")]
		public const string OidcUserSmsCodeRequest = (string) "/cdm/cust/hsid/oidc-profiles/v2.0/sms/verf";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='OIDC_USER_SMS_CODE_VERIFICATION_REQUEST']"
		[Register ("OIDC_USER_SMS_CODE_VERIFICATION_REQUEST")]
		public const string OidcUserSmsCodeVerificationRequest = (string) "/cdm/cust/hsid/oidc-profiles/v2.0/sms/auth";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='OPTIONS_TO_SHOW']"
		[Register ("OPTIONS_TO_SHOW")]
		public const string OptionsToShow = (string) "OPTIONS_TO_SHOW";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='SYNEVAN_ID_STEP_UP']"
		[Register ("SYNEVAN_ID_STEP_UP")]
		public const string SynevanIdStepUp = (string) "SYNEVAN_ID_STEP_UP";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='PROD_BASE_URL']"
		[Register ("PROD_BASE_URL")]
		public const string ProdBaseUrl = (string) "/api";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='PROD_ENVIRONMENT']"
		[Register ("PROD_ENVIRONMENT")]
		public const string ProdEnvironment = (string) "PROD";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='PROD_ENV_NAME']"
		[Register ("PROD_ENV_NAME")]
		public const string ProdEnvName = (string) "PROD";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='RBA_ACCOUNT_LOCK']"
		[Register ("RBA_ACCOUNT_LOCK")]
		public const string RbaAccountLock = (string) "AUTH-U-002";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='REFRESH_TOKEN']"
		[Register ("REFRESH_TOKEN")]
		public const string RefreshToken = (string) "unknown_data_ref";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='REGISTER_ACTIVITY']"
		[Register ("REGISTER_ACTIVITY")]
		public const string RegisterActivity = (string) "REGISTER_ACTIVITY";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='REGISTER_NEW_USER']"
		[Register ("REGISTER_NEW_USER")]
		public const string RegisterNewUser = (string) "REGISTER_NEW_USER";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='REGISTRATION_AGE_VERIFICATION_FRAGMENT']"
		[Register ("REGISTRATION_AGE_VERIFICATION_FRAGMENT")]
		public const string RegistrationAgeVerificationFragment = (string) "REGISTRATION_AGE_VERIFICATION_FRAGMENT";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='REGISTRATION_CHECK_USERNAME_AVAILABILITY_URL']"
		[Register ("REGISTRATION_CHECK_USERNAME_AVAILABILITY_URL")]
		public const string RegistrationCheckUsernameAvailabilityUrl = (string) "/protected/valid/username";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='REGISTRATION_CONFIRM_ACCOUNT_RECOVERY_FRAGMENT']"
		[Register ("REGISTRATION_CONFIRM_ACCOUNT_RECOVERY_FRAGMENT")]
		public const string RegistrationConfirmAccountRecoveryFragment = (string) "REGISTRATION_CONFIRM_ACCOUNT_RECOVERY_FRAGMENT";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='REGISTRATION_CONFIRM_EMAIL_FRAGMENT']"
		[Register ("REGISTRATION_CONFIRM_EMAIL_FRAGMENT")]
		public const string RegistrationConfirmEmailFragment = (string) "REGISTRATION_CONFIRM_EMAIL_FRAGMENT";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='REGISTRATION_CREATE_NEW_USER_URL']"
		[Register ("REGISTRATION_CREATE_NEW_USER_URL")]
		public const string RegistrationCreateNewUserUrl = (string) "/protected/user";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='REGISTRATION_CREATE_USERNAME_AND_PASSWORD_FRAGMENT']"
		[Register ("REGISTRATION_CREATE_USERNAME_AND_PASSWORD_FRAGMENT")]
		public const string RegistrationCreateUsernameAndPasswordFragment = (string) "REGISTRATION_CREATE_USERNAME_AND_PASSWORD_FRAGMENT";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='REGISTRATION_GET_SECURITY_QUESTIONS_LIST_URL']"
		[Register ("REGISTRATION_GET_SECURITY_QUESTIONS_LIST_URL")]
		public const string RegistrationGetSecurityQuestionsListUrl = (string) "/protected/challanges";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='REGISTRATION_GET_SESSION_COOKIES_URL']"
		[Register ("REGISTRATION_GET_SESSION_COOKIES_URL")]
		public const string RegistrationGetSessionCookiesUrl = (string) "/protected/register";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='REGISTRATION_MDM_CHALLENGE_URL']"
		[Register ("REGISTRATION_MDM_CHALLENGE_URL")]
		public const string RegistrationMdmChallengeUrl = (string) "/protected/mdm/challenge";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='REGISTRATION_PERSONAL_INFO_FRAGMENT']"
		[Register ("REGISTRATION_PERSONAL_INFO_FRAGMENT")]
		public const string RegistrationPersonalInfoFragment = (string) "REGISTRATION_PERSONAL_INFO_FRAGMENT";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='REGISTRATION_REQUEST_CODE']"
		[Register ("REGISTRATION_REQUEST_CODE")]
		public const int RegistrationRequestCode = (int) 33;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='REGISTRATION_SETUP_ACCOUNT_RECOVERY_PHONE_FRAGMENT']"
		[Register ("REGISTRATION_SETUP_ACCOUNT_RECOVERY_PHONE_FRAGMENT")]
		public const string RegistrationSetupAccountRecoveryPhoneFragment = (string) "REGISTRATION_SETUP_ACCOUNT_RECOVERY_PHONE_FRAGMENT";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='REGISTRATION_SETUP_ACCOUNT_RECOVERY_QUESTIONS_FRAGMENT']"
		[Register ("REGISTRATION_SETUP_ACCOUNT_RECOVERY_QUESTIONS_FRAGMENT")]
		public const string RegistrationSetupAccountRecoveryQuestionsFragment = (string) "REGISTRATION_SETUP_ACCOUNT_RECOVERY_QUESTIONS_FRAGMENT";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='REGISTRATION_TERMS_AND_CONDITIONS_FRAGMENT']"
		[Register ("REGISTRATION_TERMS_AND_CONDITIONS_FRAGMENT")]
		public const string RegistrationTermsAndConditionsFragment = (string) "REGISTRATION_TERMS_AND_CONDITIONS_FRAGMENT";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='RETRIEVE_OIDC_AVAILABLE_SECURITY_QUESTIONS']"
		[Register ("RETRIEVE_OIDC_AVAILABLE_SECURITY_QUESTIONS")]
		public const string RetrieveOidcAvailableSecurityQuestions = (string) "/cdm/cust/hsid/oidc-profiles/v2.0/questions";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='RE_AUTH']"
		[Register ("RE_AUTH")]
		public const string ReAuth = (string) "re-auth";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='RSA_ACCOUNT_LOCK']"
		[Register ("RSA_ACCOUNT_LOCK")]
		public const string RsaAccountLock = (string) "RSA_ACCOUNT_LOCK";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='RSA_LOCK_URL']"
		[Register ("RSA_LOCK_URL")]
		public const string RsaLockUrl = (string) "secure/user/rsa";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='SET_UP_MISSING_ACCOUNT_RECOVERY']"
		[Register ("SET_UP_MISSING_ACCOUNT_RECOVERY")]
		public const string SetUpMissingAccountRecovery = (string) "SET_UP_MISSING_ACCOUNT_RECOVERY";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='SMSESSION']"
		[Register ("SMSESSION")]
		public const string Smsession = (string) "SMSESSION";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='SMSESSION_COOKIE']"
		[Register ("SMSESSION_COOKIE")]
		public const string SmsessionCookie = (string) "smSessionCookie";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='SSO_TOKEN']"
		[Register ("SSO_TOKEN")]
		public const string SsoToken = (string) "ssoToken";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='STAGE_BASE_URL']"
		[Register ("STAGE_BASE_URL")]
		public const string StageBaseUrl = (string) "/api/stage";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='STAGE_ENVIRONMENT']"
		[Register ("STAGE_ENVIRONMENT")]
		public const string StageEnvironment = (string) "STAGE";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='STAGE_ENV_NAME']"
		[Register ("STAGE_ENV_NAME")]
		public const string StageEnvName = (string) "STAGE";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='TAGGING_H4ME_ENV_SELECTION_PAGE']"
		[Register ("TAGGING_H4ME_ENV_SELECTION_PAGE")]
		public const string TaggingH4meEnvSelectionPage = (string) "dordedex:health4me:login:env selection";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='TARGET_PORTAL']"
		[Register ("TARGET_PORTAL")]
		public const string TargetPortal = (string) "targetPortal";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='TEST_ENV_NAME']"
		[Register ("TEST_ENV_NAME")]
		public const string TestEnvName = (string) "TEST";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='TYPE']"
		[Register ("TYPE")]
		public const string Type = (string) "type";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='UAT_ENVIRONMENT']"
		[Register ("UAT_ENVIRONMENT")]
		public const string UatEnvironment = (string) "UAT_PROD";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='UAT_ENV_NAME']"
		[Register ("UAT_ENV_NAME")]
		public const string UatEnvName = (string) "UAT_PROD";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='UPDATE_ACCOUNT_EMAIL_PROTECTED_URL']"
		[Register ("UPDATE_ACCOUNT_EMAIL_PROTECTED_URL")]
		public const string UpdateAccountEmailProtectedUrl = (string) "/protected/profile/email";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='UPDATE_ACCOUNT_EMAIL_SECURE_URL']"
		[Register ("UPDATE_ACCOUNT_EMAIL_SECURE_URL")]
		public const string UpdateAccountEmailSecureUrl = (string) "/secure/profile/email";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='UPDATE_ACCOUNT_GET_SECURITY_QUESTIONS_LIST_URL']"
		[Register ("UPDATE_ACCOUNT_GET_SECURITY_QUESTIONS_LIST_URL")]
		public const string UpdateAccountGetSecurityQuestionsListUrl = (string) "/secure/challanges";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='UPDATE_ACCOUNT_PASSWORD_URL']"
		[Register ("UPDATE_ACCOUNT_PASSWORD_URL")]
		public const string UpdateAccountPasswordUrl = (string) "/secure/profile/key";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='UPDATE_ACCOUNT_PHONE_NUMBER_PROTECTED_URL']"
		[Register ("UPDATE_ACCOUNT_PHONE_NUMBER_PROTECTED_URL")]
		public const string UpdateAccountPhoneNumberProtectedUrl = (string) "/protected/profile/phone";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='UPDATE_ACCOUNT_PHONE_NUMBER_SECURE_URL']"
		[Register ("UPDATE_ACCOUNT_PHONE_NUMBER_SECURE_URL")]
		public const string UpdateAccountPhoneNumberSecureUrl = (string) "/secure/profile/phone";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='UPDATE_ACCOUNT_REMOVE_PHONE_NUMBER_URL']"
		[Register ("UPDATE_ACCOUNT_REMOVE_PHONE_NUMBER_URL")]
		public const string UpdateAccountRemovePhoneNumberUrl = (string) "/secure/user/phone?del=true";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='UPDATE_ACCOUNT_SECURITY_QUESTIONS_URL']"
		[Register ("UPDATE_ACCOUNT_SECURITY_QUESTIONS_URL")]
		public const string UpdateAccountSecurityQuestionsUrl = (string) "/secure/profile/question";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='UPDATE_SETTINGS_FRAGMENT']"
		[Register ("UPDATE_SETTINGS_FRAGMENT")]
		public const string UpdateSettingsFragment = (string) "UPDATE_SETTINGS_FRAGMENT";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='UPDATING_ACCOUNT']"
		[Register ("UPDATING_ACCOUNT")]
		public const string UpdatingAccount = (string) "updatingAccount";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='URL']"
		[Register ("URL")]
		public const string Url = (string) "URL";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='USERNAME']"
		[Register ("USERNAME")]
		public const string Username = (string) "USERNAME";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='USERNAME_KEYSTORE_KEY_NAME']"
		[Register ("USERNAME_KEYSTORE_KEY_NAME")]
		public const string UsernameKeystoreKeyName = (string) "username_key";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='VERIFY_EMAIL_AND_PHONE_URL']"
		[Register ("VERIFY_EMAIL_AND_PHONE_URL")]
		public const string VerifyEmailAndPhoneUrl = (string) "/secure/profile";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='VERIFY_EMAIL_HTTP_ACCESSCODE']"
		[Register ("VERIFY_EMAIL_HTTP_ACCESSCODE")]
		public const string VerifyEmailHttpAccesscode = (string) "12345678";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='VERIFY_EMAIL_HTTP_ACCESSTYPE']"
		[Register ("VERIFY_EMAIL_HTTP_ACCESSTYPE")]
		public const string VerifyEmailHttpAccesstype = (string) "TIER1";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='VERIFY_EMAIL_LOGIN_SOURCE']"
		[Register ("VERIFY_EMAIL_LOGIN_SOURCE")]
		public const string VerifyEmailLoginSource = (string) "profileUpdate";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='VERIFY_EMAIL_REGISTRATION_SOURCE']"
		[Register ("VERIFY_EMAIL_REGISTRATION_SOURCE")]
		public const string VerifyEmailRegistrationSource = (string) "registration";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='VERIFY_EMAIL_URL']"
		[Register ("VERIFY_EMAIL_URL")]
		public const string VerifyEmailUrl = (string) "/protected/account/email/verf/v2";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/field[@name='emailRegexPattern']"
		[Register ("emailRegexPattern")]
		public static String EmailRegexPattern {
			// The Java field name here is lower camel case, unlike the others. JNI lookups are
			// case-sensitive, so the key below must keep that exact spelling.
			get {
				// Returns whatever pattern text the Java field currently holds; the string is
				// copied out, and GetString then releases the local reference it was given.
				return JNIEnv.GetString (_members.StaticFields.GetObjectValue ("emailRegexPattern.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Assigning a new pattern changes it for every reader of the Java field, Java code
			// included, not only for managed callers.
			set {
				// Converts the managed text to a Java string handle owned by this call; a null
				// value clears the field.
				IntPtr native_value = JNIEnv.NewString (value);
				// try/finally pairs the handle creation above with the guaranteed delete below.
				try {
					// The field key must match the getter's key exactly, or reads and writes would
					// resolve to different fields or fail.
					_members.StaticFields.SetValue ("emailRegexPattern.Ljava/lang/String;", new JniObjectReference (native_value));
				} finally {
					// Only the temporary local handle is freed; the stored pattern string stays
					// alive through the field.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// The one lookup table shared by every accessor, static method and constructor in this
		/// class. The JNI class name uses slashes rather than dots and must match the Java class
		/// exactly. The managed type lets the runtime map Java objects back to this peer type.
		/// Because members are looked up from their name.descriptor keys when first used, a typo in
		/// any key surfaces only when that member is first called.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Utilities/HealthSafeIdConstants", typeof (HealthSafeIdConstants));

		/// <summary>
		/// Raw JNI handle of the Java class for other binding code in this assembly. The handle
		/// belongs to _members, so callers must not delete it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// Comes from the peer type that _members resolved for the class name given above.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Instance-level JNI calls that the base class makes use this table, so they resolve
		/// against this Java class instead of the base Java object class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns the same shared static table for every instance; no per-instance lookup
			// state exists.
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, this lets the runtime tell an instance of exactly this
		/// bound type from a managed subclass. That distinction decides between non-virtual and
		/// virtual dispatch for overridable Java calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			// The class handle that _members resolved for this Java class.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed type compared against an instance's actual type; if the two differ, the
		/// instance is treated as a subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			// The managed peer type given to _members when it was constructed, which is this
			// class.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Called by the runtime when a Java reference already exists and needs a managed wrapper.
		/// transfer says whether this peer takes over the caller's reference or must make its own.
		/// It lets Java-created instances appear in managed code without running the Java
		/// constructor a second time.
		/// </summary>
		protected HealthSafeIdConstants (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/constructor[@name='HealthSafeIdConstants' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe HealthSafeIdConstants () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means this peer is being activated for an existing Java object, so
			// creating a second Java instance would be wrong; it returns early instead.
			if (Handle != IntPtr.Zero)
				return;

			// Starts creating the Java object for the no-argument constructor signature ()V; null
			// means no constructor arguments. Passing GetType() rather than a fixed type lets a
			// managed subclass get its own Java counterpart.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// Binds the new Java object to this peer. TransferLocalRef swaps the local reference
			// for one the peer owns, so the object outlives this constructor. Binding before the
			// finish step keeps the peer registered if the Java constructor calls back into
			// managed code.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes construction with the same ()V signature. The signature string must equal
			// the one given to StartCreateInstance, or the two steps would target different
			// constructors.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/method[@name='getBaseGeSSOWebSiteUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getBaseGeSSOWebSiteUrl", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string GetBaseGeSSOWebSiteUrl (string p0)
		{
			// Converts the argument into a Java string whose local reference this method owns; a
			// null argument becomes a zero handle, so Java receives null. The value is passed
			// through unchanged, with no validation or trimming here.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Everything after the string is created runs under try so the finally below releases
			// it even when the Java method throws.
			try {
				// One argument slot on the stack; the buffer lives only for this call and must
				// never be stored or returned.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Places the Java string handle in the slot as an object argument; index 0 maps to
				// the first Java parameter.
				__args [0] = new JniArgumentValue (native_p0);
				// The key splits into the method name and its descriptor, one String in and one
				// String out. It must stay identical to the descriptor in the Register attribute.
				// The method ID is resolved on first use and reused afterwards, and a Java
				// exception surfaces as a managed exception here.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getBaseGeSSOWebSiteUrl.(Ljava/lang/String;)Ljava/lang/String;", __args);
				// TransferLocalRef lets GetString copy the result and release its local reference;
				// a null Java result comes back as null. Nothing is cached, so every call is a
				// full JNI round trip.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the argument string's local reference, which is needed because managed
				// threads may not return to Java to have it freed for them.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/method[@name='getBaseSiteminderUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getBaseSiteminderUrl", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string GetBaseSiteminderUrl (string p0)
		{
			// Same conversion as the other single-string lookups: a new Java string owned by this
			// call, or a zero handle for null.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The guarded region covers argument packing, the call and result conversion, so any
			// failure still reaches the release below.
			try {
				// A stack buffer sized to the one parameter in the descriptor; its length must
				// track the parameter count if the signature changes.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Wraps the string handle without transferring ownership; native_p0 stays this
				// method's to delete.
				__args [0] = new JniArgumentValue (native_p0);
				// The method name in the key must match the Java method's spelling exactly,
				// including case, or the first call fails to find it.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getBaseSiteminderUrl.(Ljava/lang/String;)Ljava/lang/String;", __args);
				// The returned local reference is consumed here; the managed string is an
				// independent copy of the Java result.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deleting the argument reference after the call is safe because the Java method
				// has already returned.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/method[@name='getBoldFont' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("getBoldFont", "(Landroid/content/Context;)Landroid/graphics/Typeface;", "")]
		public static unsafe global::Android.Graphics.Typeface GetBoldFont (global::Android.Content.Context p0)
		{
			// Unlike the string lookups, no new local reference is created for the argument, which
			// is why this method needs no try/finally.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null Context becomes a zero handle, so Java receives null. Otherwise the existing
			// peer's handle is passed, still owned by that peer.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Descriptor: one android.content.Context in, an android.graphics.Typeface out; the
			// Register attribute repeats it and both must agree.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("getBoldFont.(Landroid/content/Context;)Landroid/graphics/Typeface;", __args);
			// GetObject wraps the returned Java object as a managed Typeface, reusing a peer
			// already registered for that object if there is one. TransferLocalRef lets it take
			// care of the local reference. A null Java result gives null.
			return global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/method[@name='getEnvBaseUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getEnvBaseUrl", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string GetEnvBaseUrl (string p0)
		{
			// The argument string is created outside the try, so the finally below only ever runs
			// after it exists.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Protects the release of native_p0 against exceptions raised by the JNI call or the
			// result conversion.
			try {
				// stackalloc keeps argument packing off the managed heap for each call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Argument order in the buffer follows the Java parameter order, which here is
				// just the single string.
				__args [0] = new JniArgumentValue (native_p0);
				// Calls the Java static method through _members. Each call goes back to Java, so
				// the result reflects whatever state the Java class holds at that moment.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getEnvBaseUrl.(Ljava/lang/String;)Ljava/lang/String;", __args);
				// Converts and releases the returned reference in one step; callers receive a
				// plain managed string or null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Paired with the NewString above: one create, one delete per call.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/method[@name='getHSIDBaseUIServerUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getHSIDBaseUIServerUrl", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string GetHSIDBaseUIServerUrl (string p0)
		{
			// Creates the Java argument string; from here on this method is responsible for
			// deleting it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Everything that can fail after the allocation sits inside this block.
			try {
				// One slot, matching the single parameter in the method's descriptor.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Stores the handle as a jobject argument for the JNI call.
				__args [0] = new JniArgumentValue (native_p0);
				// Resolves the Java method on first use by name and descriptor, then invokes it
				// statically on the class held by _members.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getHSIDBaseUIServerUrl.(Ljava/lang/String;)Ljava/lang/String;", __args);
				// Copies the Java result into a managed string and frees the Java-side local
				// reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Released whether the call succeeded or threw.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/method[@name='getHSIDWebLoginAdapterIdUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getHSIDWebLoginAdapterIdUrl", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string GetHSIDWebLoginAdapterIdUrl (string p0)
		{
			// Same marshalling as the neighbouring lookups; the managed string is copied into a
			// new Java string.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The try scope starts only after the allocation so the delete never sees an
			// uninitialized handle.
			try {
				// The stack buffer is valid only until this method returns, which is all the JNI
				// call needs.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The argument handle is borrowed for the call, not handed over to the callee.
				__args [0] = new JniArgumentValue (native_p0);
				// Any change to the Java method's signature must be mirrored in both this key and
				// the Register attribute.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getHSIDWebLoginAdapterIdUrl.(Ljava/lang/String;)Ljava/lang/String;", __args);
				// The local result reference is released by GetString through TransferLocalRef.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Explicit cleanup of the argument reference created at the top of this method.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/method[@name='getHSIDWebLoginUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getHSIDWebLoginUrl", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string GetHSIDWebLoginUrl (string p0)
		{
			// Converts the input to a Java string local reference; null becomes a zero handle
			// passed through as a Java null.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Guards the native handle so that exceptions cannot leak it.
			try {
				// Argument storage for exactly one JNI value.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Index 0 corresponds to the first and only Java parameter.
				__args [0] = new JniArgumentValue (native_p0);
				// Static dispatch on the Java class; no instance of this type is needed to call
				// it.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getHSIDWebLoginUrl.(Ljava/lang/String;)Ljava/lang/String;", __args);
				// The returned string is a managed copy, so later changes on the Java side do not
				// affect it.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the argument reference now that Java no longer needs it.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/method[@name='getHubEligibilityAndSSOBaseUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getHubEligibilityAndSSOBaseUrl", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string GetHubEligibilityAndSSOBaseUrl (string p0)
		{
			// Begins the same convert, call, convert-back sequence used by every one-string method
			// here.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The finally below depends on native_p0 already being assigned, which is why the
			// allocation sits just above.
			try {
				// Stack-allocated argument array, sized one.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Packs the string handle for the call.
				__args [0] = new JniArgumentValue (native_p0);
				// The descriptor fixes both argument and return to java.lang.String; a Java return
				// of another type would not match this key.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getHubEligibilityAndSSOBaseUrl.(Ljava/lang/String;)Ljava/lang/String;", __args);
				// Null from Java becomes null here; a non-null result becomes an independent
				// managed string.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Cleans up the one local reference this method created.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/method[@name='getHubEligibilityUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getHubEligibilityUrl", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string GetHubEligibilityUrl (string p0)
		{
			// Allocates a Java copy of the argument for the duration of the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Ensures the copy is freed on every exit path.
			try {
				// One entry, matching the parameter count.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The argument is passed as a JNI object reference.
				__args [0] = new JniArgumentValue (native_p0);
				// The method ID comes from _members, which resolves it on first use and reuses it
				// on later calls.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getHubEligibilityUrl.(Ljava/lang/String;)Ljava/lang/String;", __args);
				// Converts the result and gives up its local reference in the same step.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Local reference released after the Java method has returned.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/method[@name='getHubEmailTargetPortal' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getHubEmailTargetPortal", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string GetHubEmailTargetPortal (string p0)
		{
			// Converts the argument string for JNI; a new local reference is created on each call,
			// never reused.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Opens the guarded region for the call and conversion steps.
			try {
				// Argument buffer on the stack, one element wide.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Fills the only argument slot with the Java string handle.
				__args [0] = new JniArgumentValue (native_p0);
				// Invokes the Java method named in the key, with one String parameter and a String
				// result.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getHubEmailTargetPortal.(Ljava/lang/String;)Ljava/lang/String;", __args);
				// Each call returns a freshly copied managed string; repeated calls with the same
				// input still cross JNI each time.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the argument reference in every case.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/method[@name='getMediumFont' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("getMediumFont", "(Landroid/content/Context;)Landroid/graphics/Typeface;", "")]
		public static unsafe global::Android.Graphics.Typeface GetMediumFont (global::Android.Content.Context p0)
		{
			// One slot for the Context argument; since it is an existing object handle, no string
			// conversion or later cleanup is needed.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Casting to Java.Lang.Object exposes the handle of the managed Context peer; null
			// maps to a zero handle and Java receives null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Same Context-to-Typeface descriptor as the other font helper; the method name
			// selects which Java method runs.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("getMediumFont.(Landroid/content/Context;)Landroid/graphics/Typeface;", __args);
			// Wraps the returned Typeface, reusing any registered peer for that Java object, and
			// handles its local reference through TransferLocalRef.
			return global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/method[@name='getOIDCAuthSvcUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getOIDCAuthSvcUrl", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string GetOIDCAuthSvcUrl (string p0)
		{
			// A new Java string for the argument, owned and later deleted by this method.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// try/finally around the JNI call so the string is always freed.
			try {
				// One-element stack buffer for the single parameter.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passes the argument handle without giving up ownership.
				__args [0] = new JniArgumentValue (native_p0);
				// The result depends only on the Java method's logic and state; nothing in this
				// wrapper alters or caches it.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getOIDCAuthSvcUrl.(Ljava/lang/String;)Ljava/lang/String;", __args);
				// Produces a managed string, or null when Java returns null, and releases the
				// returned reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the argument's local reference.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/method[@name='getOIDCClientId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getOIDCClientId", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string GetOIDCClientId (string p0)
		{
			// Allocation of the Java argument string happens first, outside the guarded block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// From this point, any failure still leads to the release in finally.
			try {
				// Allocates argument storage on the stack for one value.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Stores the argument as the first JNI parameter.
				__args [0] = new JniArgumentValue (native_p0);
				// Calls the Java method; a Java exception thrown here propagates to the caller as
				// a managed exception after finally runs.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getOIDCClientId.(Ljava/lang/String;)Ljava/lang/String;", __args);
				// The returned reference is consumed by GetString and not kept.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Cleanup for the argument created at the top.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/method[@name='getOIDCLoginUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getOIDCLoginUrl", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string GetOIDCLoginUrl (string p0)
		{
			// Same single-argument marshalling: the managed string becomes a Java local reference.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Guards the argument reference for the rest of the method.
			try {
				// Sized for one argument; extending the Java signature would require a larger
				// buffer here.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Places the string handle into slot 0.
				__args [0] = new JniArgumentValue (native_p0);
				// The method name and descriptor in this key must match the Java method exactly.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getOIDCLoginUrl.(Ljava/lang/String;)Ljava/lang/String;", __args);
				// Copies the Java result out, then frees its local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Always deletes the argument reference, on success or failure.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/method[@name='getOIDCSourceUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getOIDCSourceUrl", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string GetOIDCSourceUrl (string p0)
		{
			// Converts the input string; a null input is passed to Java as null rather than
			// rejected here.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The protected region covers everything that might throw after the allocation.
			try {
				// Stack buffer for one JNI argument.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Wraps the handle for the call.
				__args [0] = new JniArgumentValue (native_p0);
				// Static JNI invocation through the shared member table.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getOIDCSourceUrl.(Ljava/lang/String;)Ljava/lang/String;", __args);
				// Converts the Java string result; ownership of its local reference passes to
				// GetString.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the argument local reference.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/method[@name='getPublicDMGBaseHost' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getPublicDMGBaseHost", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string GetPublicDMGBaseHost (string p0)
		{
			// Creates the Java argument string that the finally block releases later.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Keeps cleanup guaranteed even if the lookup or call fails.
			try {
				// One-slot argument array.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Sets the only argument.
				__args [0] = new JniArgumentValue (native_p0);
				// The descriptor here is the common one String in, one String out shape used by
				// these lookups.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getPublicDMGBaseHost.(Ljava/lang/String;)Ljava/lang/String;", __args);
				// Returns a managed copy of the Java string, or null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the argument reference created above.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/method[@name='getRegularFont' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("getRegularFont", "(Landroid/content/Context;)Landroid/graphics/Typeface;", "")]
		public static unsafe global::Android.Graphics.Typeface GetRegularFont (global::Android.Content.Context p0)
		{
			// No new local reference is made for a Context argument, so unlike the string helpers
			// there is nothing to release afterwards.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A zero handle stands for a null Context; otherwise the handle stays owned by the
			// caller's Context peer.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The method name is the only difference from the other two font helpers; the
			// descriptor is the same.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("getRegularFont.(Landroid/content/Context;)Landroid/graphics/Typeface;", __args);
			// A Typeface wrapper is returned, which may be an existing peer for the same Java
			// object; a null Java result gives null.
			return global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/method[@name='getSSOWebSiteTargetUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getSSOWebSiteTargetUrl", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string GetSSOWebSiteTargetUrl (string p0)
		{
			// Turns the argument into a Java string owned by this call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Ensures the string is released even when an exception escapes from the call.
			try {
				// Argument buffer with space for one value.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The only argument goes in position 0.
				__args [0] = new JniArgumentValue (native_p0);
				// Invokes the Java static method; the ID is resolved the first time this key is
				// used.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getSSOWebSiteTargetUrl.(Ljava/lang/String;)Ljava/lang/String;", __args);
				// Converts the returned Java string and frees its local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the argument local reference.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/method[@name='getTargetUrl' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("getTargetUrl", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string GetTargetUrl (string p0, string p1)
		{
			// The first of two argument strings; each is a separate local reference, and each must
			// be deleted.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Second argument string, converted the same way; a null for either becomes a zero
			// handle and reaches Java as null.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// Both handles exist before this block, so the finally below can release them
			// unconditionally.
			try {
				// Two stack slots, one for each Java parameter in the descriptor.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// p0 goes to the first Java parameter; swapping the indices would swap the
				// arguments Java sees.
				__args [0] = new JniArgumentValue (native_p0);
				// p1 fills the second slot, matching the second String in the descriptor.
				__args [1] = new JniArgumentValue (native_p1);
				// The descriptor lists two Strings in and one String out; the key and the Register
				// attribute must change together if either argument type changes.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getTargetUrl.(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", __args);
				// The result is copied into a managed string and its local reference is released.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the first argument's local reference.
				JNIEnv.DeleteLocalRef (native_p0);
				// Releases the second; both deletes run whether the call returned normally or
				// threw.
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Utilities']/class[@name='HealthSafeIdConstants']/method[@name='setSelectedEnvironment' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setSelectedEnvironment", "(Ljava/lang/String;)V", "")]
		public static unsafe void SetSelectedEnvironment (string p0)
		{
			// Converts the value for JNI; null is passed on as a Java null.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Protects the argument reference while the void call runs.
			try {
				// One argument slot, matching the single String parameter.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Packs the value for the call.
				__args [0] = new JniArgumentValue (native_p0);
				// InvokeVoidMethod returns nothing, so there is no result to convert. Because no
				// lookup in this class caches its results, later calls to the other static methods
				// always go back to Java and see its state after this call.
				_members.StaticMethods.InvokeVoidMethod ("setSelectedEnvironment.(Ljava/lang/String;)V", __args);
			} finally {
				// Deletes the argument reference; the Java method has already run by this point.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

	}
}
