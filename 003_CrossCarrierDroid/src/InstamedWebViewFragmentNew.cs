/*
 * Shows, inside a WebView, either a fixed help page or a payment portal page that is opened
 * through a relay-state service call. On each resume, non-help views first look up the claim
 * provider for the claim's billing TIN. GetInstamedUrlRealData then builds a parameter dictionary
 * from the provider, the claim and the shared configuration, and encrypts every value with
 * InstamedEncryptionUtils under the provider's key. It adds plain-text fields and posts the result
 * to the claim service, whose returned URL is loaded. Service failures show a popup whose only
 * button finishes the activity, and OnDestroy cancels the shared CancellationTokenSource so a late
 * provider result is ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using Android.Webkit;
using CrossCarrier.Model;
using System.Threading.Tasks;
using System.Threading;
using Android.Content;
using Android.App;
using Newtonsoft.Json;
using Com.Adobe.Mobile;

namespace CrossCarrier.Droid
{
    public class InstamedWebViewFragmentNew : Android.Support.V4.App.Fragment
    {
        private const string SERVICE_ERROR_TITLE = "Service Not Available";
        private const string SERVICE_ERROR_MESSAGE = "Service is currently unavailable. Please try again.";
        /// <summary>
        /// Chooses between the help page and the provider flow in OnResume, and picks the portal
        /// path in GetInstamedUseCase.
        /// </summary>
        public InstamedViewType ViewType { get; set; }
        public WebView webView { get; set; }

        InstamedWebViewClient webViewClient;
        private AlertDialog loadingIndicatorInstaMed;

        /// <summary>
        /// Must be set by the host before OnResume for non-help views; the pay-claim view reads its
        /// billing providers, first payment, patient fields and service dates.
        /// </summary>
        public Claim claim;
        private CrossCarrier.Services.IClaimService claimSvc;
        private ClaimProvider claimProvider;
		/// <summary>
		/// Billing provider TIN sent to the provider lookup; it stays empty when the claim has no
		/// billing providers.
		/// </summary>
		private string tin = string.Empty;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_webview, container, false);

            webView = view.FindViewById<WebView>(Resource.Id.web_view);
            SetUpWebView();

            // Resolved here so it is ready before OnResume, which starts the provider lookup and
            // later the relay-state call.
            claimSvc = CrossCarrier.App.Resolve<CrossCarrier.Services.IClaimService>();

            return view;
        }

        private void SetUpWebView()
        {
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.LoadWithOverviewMode = true;
            webView.Settings.UseWideViewPort = true;
            webView.Settings.CacheMode = Android.Webkit.CacheModes.NoCache;

            // The cast requires the host activity to be an InstamedWebViewActivity; any other host
            // makes this throw InvalidCastException.
            webViewClient = new InstamedWebViewClient((InstamedWebViewActivity)Activity, webView);
            webView.SetWebViewClient(webViewClient);
        }

        public override void OnResume()
        {
            base.OnResume();

            // OnResume runs on every return to the fragment, so the provider lookup and page load
            // repeat each time.
            if (ViewType == InstamedViewType.InstamedViewTypeHelp)
                LoadInstamedHelp();
            else
                GetClaimProvider();
        }

        private void LoadInstamedHelp()
        {
            webView.LoadUrl("https://www.instamed.com/Click2Pay/help.html");
        }

        /// <summary>
        /// Reads the first billing provider's TIN and fetches the claim provider with it. On
        /// success it stores the provider and builds the portal request; on error it stops the
        /// WebView and shows the failure popup; an invalid session goes to the app-wide expiry
        /// handler.
        /// </summary>
        public async Task GetClaimProvider()
        {
			if (claim != null && claim.medicalClaimDetail != null && claim.medicalClaimDetail.billingProviders != null && claim.medicalClaimDetail.billingProviders.Count > 0)
			{
				tin = claim.medicalClaimDetail.billingProviders[0].tin;
				// Keeps the nine characters after the first one; for example "0123456789" (10
				// characters) becomes "123456789".
				if (tin.Length > 9) // not to exceed 9
				{
					tin = tin.Substring(1, 9);
				}
			}

			// A fresh token source for each lookup, kept in a field so OnDestroy can cancel it
			// while the call is pending.
			CTS = new CancellationTokenSource();
            var claimProviderResponse = await claimSvc.GetClaimProvider(CTS.Token, tin);

            // After OnDestroy has cancelled, the callbacks are skipped so they never touch the
            // WebView or Activity of a destroyed fragment.
            if (!CTS.IsCancellationRequested)
            {
                claimProviderResponse
                .OnSuccess(
                    (data) =>
                    {
                        // Stored before the next call because GetInstamedUrlRealData reads the
                        // provider's key and fields from this field.
                        claimProvider = data;
                        GetInstamedUrlRealData(ViewType);
                    }
                )
                .OnError(
                    (obj) =>
                    {
                        webView.StopLoading();
                        InstamedServiceCallFailPopup(SERVICE_ERROR_TITLE, SERVICE_ERROR_MESSAGE);
                    }
                )
                .OnInvalidSession(
                    () =>
                    {
                        MainApp.Me.HandleSessionExpired(Activity);
                    }
                )
                .OnError(
                    (ex) =>
                    {
                        webView.StopLoading();
                        InstamedServiceCallFailPopup(SERVICE_ERROR_TITLE, SERVICE_ERROR_MESSAGE);
                    }
                );
            }
        }

        /// <summary>
        /// Dismisses any earlier popup first, so the dialog field holds only the current one. Back
        /// and outside touches cannot cancel it, so OK, which finishes the activity, is the only
        /// way out.
        /// </summary>
        private void InstamedServiceCallFailPopup(string title, string message)
        {
            DismissDialog();

            Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(this.Activity);
            builder.SetCancelable(false);
            builder.SetTitle(title);
            builder.SetMessage(message);
            builder.SetPositiveButton("OK", (object senderAlert, Android.Content.DialogClickEventArgs args) =>
            {
                ReturnToPreviousActivity();
            });

            dialog = builder.Create();
            dialog.SetCanceledOnTouchOutside(false);
            dialog.Show();
        }

        /// <summary>
        /// Closes the web client's dialogs and this fragment's popup before finishing, so no dialog
        /// outlives the activity window.
        /// </summary>
        private void ReturnToPreviousActivity()
        {
            webViewClient.CloseAllDialogs();

            DismissDialog();

            Activity.Finish();
        }

        /// <summary>
        /// Any view type other than Accounts or PayClaim, the help type included, maps to the
        /// history path.
        /// </summary>
        string GetInstamedUseCase(InstamedViewType viewType)
        {
            string urlLink = string.Empty;
            if (viewType == InstamedViewType.InstamedViewTypeAccounts)
                urlLink = "Form/Click2Pay/ManageAccounts";
            else if (viewType == InstamedViewType.InstamedViewTypePayClaim)
                urlLink = "Form/Click2Pay/NewPayment";
            else
                urlLink = "Form/Click2Pay/ViewHistory";
            return urlLink;
        }

        /// <summary>
        /// Declared async void so the success callback can start it without awaiting; callers get
        /// no task to observe. It requires claimProvider to be set, and for PayClaim also the
        /// claim.
        /// </summary>
        public async void GetInstamedUrlRealData(InstamedViewType viewType)
        {
            string instamedUseCase = GetInstamedUseCase(viewType);
            string parameterEncryptionKey = claimProvider.parameterEncryptionKey;
            string PORTAL = "renmefen";

            // Host plus portal path plus the PORTAL query; this string is later sent unencrypted
            // as RelayState.
            string linkUrl = CrossCarrier.EnvManager.Instance.InstamedHost() + instamedUseCase + "?PORTAL=" + PORTAL;
            // Left-pads to seven digits, e.g. "12345" becomes "0012345"; longer values are left
            // unchanged.
            string groupNumber = Model.Configuration.Configuration.SharedConfiguration.GetGroupNumber().PadLeft(7, '0');

            // Every entry here is encrypted later, so only string values go in.
            Dictionary<string, string> dicToEncrypt = new Dictionary<string, string>
                {
                    {"accountID", claimProvider.accountID },
                    {"securityKey", claimProvider.securityKey },
                    {"ssoAlias", "DEFAULT" },
                    {"policyNumber", Model.Configuration.Configuration.SharedConfiguration.GetEmployeeID() },
                    {"groupNumber", groupNumber },
                    {"dependentSequenceNumber", Model.Configuration.Configuration.SharedConfiguration.GetMemberUniqueSequenceNumber() },

                };

            //this is relaystate for view pay account and view payment
            Dictionary<string, string> dictionaryRelaystateForViewCall;
            // The pay-claim view adds claim, provider, patient and optional HSA fields to the
            // encrypted set.
            if (viewType == InstamedViewType.InstamedViewTypePayClaim)
            {
                dicToEncrypt.Add("patientFirstName", claim.patientFirstName);
                dicToEncrypt.Add("patientLastName", claim.patientLastName);
                // Joins the claim ID and the first payment's draft number with "|", e.g. ID "A1"
                // and draft "77" give "A1|77".
                dicToEncrypt.Add("claimNumber", claim.ID + "|" + claim.medicalClaimDetail.claimPayments[0].checkPayment.draftNumber);
                dicToEncrypt.Add("claimReferenceNumber", claim.ClaimReference);
                dicToEncrypt.Add("providerBillingTIN", claimProvider.providerBillingTIN ?? "");
                // Falls back to the rendering provider's name, then to an empty string.
                dicToEncrypt.Add("payToProviderName", claimProvider.payToProviderName ?? claimProvider.renderingProviderName ?? "");
                dicToEncrypt.Add("payToProviderAddress1", claimProvider.payToProviderAddress1 ?? "");
                dicToEncrypt.Add("payToProviderAddress2", claimProvider.payToProviderAddress2 ?? "");
                dicToEncrypt.Add("payToProviderCity", claimProvider.payToProviderCity ?? "");
                dicToEncrypt.Add("payToProviderState", claimProvider.payToProviderState ?? "");
				var payToProviderZip = claimProvider.payToProviderZip ?? "";
				// Trims ZIP+4 to five digits, e.g. "123456789" becomes "12345".
				if (payToProviderZip.Length > 5)
				{
					payToProviderZip = payToProviderZip.Substring(0, 5);
				}
                dicToEncrypt.Add("payToProviderZip", payToProviderZip);
                dicToEncrypt.Add("payToProviderPhone", claimProvider.payToProviderPhone ?? "");
                // A missing flag is sent as the string "false".
                dicToEncrypt.Add("payToOverriden", claimProvider.payToOverriden ?? "false");
                dicToEncrypt.Add("renderingProviderName", claimProvider.renderingProviderName ?? "");
                dicToEncrypt.Add("payerProviderID", claimProvider.payerProviderID ?? "");

                // The employee HSA fields are added only when cached accounts include a health
                // savings account with an electronic period that has an available balance;
                // otherwise they are omitted entirely.
                var finAccts = CrossCarrier.DataHolder.DataHolder.Instance.FinancialAccountsResponse?.financialAccounts;

                if (finAccts != null)
                {
                    // Only the first health savings account found is used.
                    var fa = finAccts.FirstOrDefault(account => account.AccountType == CrossCarrier.Enums.AccountType.HealthSavingsAccount);

                    if (fa != null)
                    {
                        var availablePeriods = fa.GetAccountPeriod(CrossCarrier.Enums.FSAData.Electronic);  

                        if (availablePeriods?.availableBalanceAmount != null)
                        {
                            var config = CrossCarrier.Model.Configuration.Configuration.SharedConfiguration;
                            dicToEncrypt.Add("empHsaAcctNum", fa.financialAccountId.id);
                            dicToEncrypt.Add("empHsaAcctBal", availablePeriods.availableBalanceAmount.value);
                            dicToEncrypt.Add("empFirstName", config.User.FirstName);
                            dicToEncrypt.Add("empLastName", config.User.LastName);
                            dicToEncrypt.Add("empStreetAddress1", config.User.Address.Address1);
                            dicToEncrypt.Add("empStreetAddress2", config.User.Address.Address2);
                            dicToEncrypt.Add("empCity", config.User.Address.City);
                            dicToEncrypt.Add("empState", config.User.Address.State);
                            var empZip = config.User.Address.Zipcode ?? "";
							if (empZip.Length > 5)
							{
								empZip = empZip.Substring(0, 5);
							}
                            dicToEncrypt.Add("empZip", empZip);
                        }
                    }
                }

                dicToEncrypt.Add("patientID", claim.PatientAccountId ?? string.Empty);
                dicToEncrypt.Add("patDateOfBirth", Model.Configuration.Configuration.SharedConfiguration.User.DateOfBirth.ToString("MM/dd/yyyy"));
            }
            // Produces a new dictionary with the same keys; null or empty values come back as
            // null, and an empty provider key throws ArgumentException.
            dictionaryRelaystateForViewCall = InstamedEncryptionUtils.encryptDictionary(dicToEncrypt, parameterEncryptionKey);
            //this is relaystate for view pay account and view payment
            if (viewType == InstamedViewType.InstamedViewTypePayClaim)
            {
                // These are added after encryption, so the amount and service dates travel in
                // plain text.
                dictionaryRelaystateForViewCall.Add("amountDue", claim.YouMayOwe.ToString());
                dictionaryRelaystateForViewCall.Add("patientServiceBeginDate", claim.DateOfService.ToString("MM/dd/yyyy"));
                dictionaryRelaystateForViewCall.Add("patientServiceEndDate", claim.LastDateOfService.ToString("MM/dd/yyyy"));
            }
            dictionaryRelaystateForViewCall.Add("userEmail", CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.GetInstamedEmailAddress());

            // Fixed plain-text fields that go with the encrypted set on every view type.
            dictionaryRelaystateForViewCall.Add("responseActionType", "header");
            dictionaryRelaystateForViewCall.Add("RelayState", linkUrl);
            dictionaryRelaystateForViewCall.Add("cancelURL", "http://cancel.org");
            dictionaryRelaystateForViewCall.Add("confirmURL", "http://confirm.org");
            dictionaryRelaystateForViewCall.Add("ACTION", "member");

            // The service is called only when the employee ID is non-empty, does not equal "social
            // security number" ignoring case, and the member sequence number is "00"; otherwise
            // the failure popup is shown with no call made.
            if (CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.GetEmployeeID().Length > 0 && CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.GetEmployeeID().ToLower() != "social security number" && CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.GetMemberUniqueSequenceNumber() == "00")
            {
                var serviceResponse = await claimSvc.InstamedRelayStateCall(dictionaryRelaystateForViewCall);

                serviceResponse
                         .OnSuccess(urldata =>
                             {
                                 // The service's success payload is the portal URL itself.
                                 webView.LoadUrl(urldata);
                             })
                        .OnError(ele =>
                        {
                            InstamedServiceCallFailPopup(SERVICE_ERROR_TITLE, SERVICE_ERROR_MESSAGE);
                        })
                        .OnInvalidSession(() => { MainApp.Me.HandleSessionExpired(Activity); })
                        .OnError(errorMessage => { InstamedServiceCallFailPopup(SERVICE_ERROR_TITLE, SERVICE_ERROR_MESSAGE); });
            }
            else
			{
                InstamedServiceCallFailPopup(SERVICE_ERROR_TITLE, SERVICE_ERROR_MESSAGE);
            }
        }

        /// <summary>
        /// Keeps the dialog in a field so HideInstaMedLoading and OnDestroy can dismiss it.
        /// </summary>
        private void DisplayInstamedLoading()
        {
            loadingIndicatorInstaMed = AlertUtils.DisplayLoadingDialog(Activity, "Loading", BrandManager.GetPrimaryColor());
            loadingIndicatorInstaMed.Show();
        }

        private void HideInstaMedLoading()
        {
            if (loadingIndicatorInstaMed != null && loadingIndicatorInstaMed.IsShowing)
                loadingIndicatorInstaMed.Dismiss();
        }

        private void DismissDialog()
        {
            if (dialog != null && dialog.IsShowing)
                dialog.Dismiss();
        }

        /// <summary>
        /// Holds the current failure popup; DismissDialog and OnDestroy dismiss it.
        /// </summary>
        private Dialog dialog;

        /// <summary>
        /// Shared between GetClaimProvider, which replaces it per lookup, and OnDestroy, which
        /// cancels it.
        /// </summary>
        private CancellationTokenSource CTS;

        public override void OnDestroy()
        {
            // Clear the loading
            HideInstaMedLoading();
            loadingIndicatorInstaMed = null;

            // Clear the popup
            DismissDialog();
            dialog = null;

            // Cancel the waiting
            if (CTS != null)
            {
                // Cancelling makes GetClaimProvider skip its callbacks; the lookup also received
                // this token.
                CTS.Cancel();
            }

            base.OnDestroy();
        }

        /// <summary>
        /// Steps back through the WebView history first and finishes the activity only when there
        /// is none.
        /// </summary>
        public void HardwareBackButtonPressed()
        {
            if (webView.CanGoBack())
                webView.GoBack();
            else
                Activity.Finish();
        }
    }

    /// <summary>
    /// Hex-key AES encryption helpers that turn each parameter value into an uppercase hex string.
    /// </summary>
    public static class InstamedEncryptionUtils
    {
        /// <summary>
        /// Builds a separate dictionary, so callers can add plain fields to the result without
        /// changing the input.
        /// </summary>
        public static Dictionary<String, String> encryptDictionary(Dictionary<String, String> data, String parameterEncryptionKey)
        {
            Dictionary<String, String> tmpDictionary = new Dictionary<String, String>();

            foreach (String key in data.Keys)
            {
                tmpDictionary.Add(key, SharedKeyEncrypt(data[key], parameterEncryptionKey));
            }
            return tmpDictionary;
        }

        public static String SharedKeyEncrypt(String data, String key)
        {
            // Empty data returns null before the key is checked, so empty values never need a key.
            if (string.IsNullOrEmpty(data))
            {
                return null;
            }
            else if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("ShareKeyEncrypt requires key to not be null");
            }
            else
            {
                // AES accepts 16, 24 or 32 byte keys, so the hex key must be 32, 48 or 64
                // characters; any other length makes the Key setter throw.
                byte[] keyArray = hexStringToByteArray(key);
                System.Security.Cryptography.AesManaged aesManaged = new System.Security.Cryptography.AesManaged();
                aesManaged.Key = keyArray;
                // ECB mode takes no IV, hence the null IV passed to CreateEncryptor.
                aesManaged.Mode = System.Security.Cryptography.CipherMode.ECB;
                aesManaged.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
                System.Security.Cryptography.ICryptoTransform encryptTransform = aesManaged.CreateEncryptor(keyArray, null);

                byte[] source = System.Text.Encoding.UTF8.GetBytes(data);
                // PKCS7 always pads to a whole 16-byte block, e.g. 5 bytes give 16 bytes, and 16
                // bytes give 32.
                byte[] dataByteArray = encryptTransform.TransformFinalBlock(source, 0, source.Length);
                // Drops BitConverter's dashes, e.g. bytes 0x0A, 0xFF give "0A-FF" and then "0AFF".
                return System.BitConverter.ToString(dataByteArray).Replace("-", string.Empty);
            }
        }

        /// <summary>
        /// Reads two hex characters per byte, e.g. "1f" gives (1 &lt;&lt; 4) + 15 = 31.
        /// </summary>
        public static byte[] hexStringToByteArray(String s)
        {
            int len = s.Length;
            byte[] data = new byte[len / 2];
            for (int i = 0; i < len; i += 2)
            {
                data[i / 2] = (byte)((GetIntegerValue(s[i], 16) << 4) + GetIntegerValue(s[i + 1], 16));
            }
            return data;
        }
        /// <summary>
        /// Returns the digit's value in the radix, or -1 for any character that is not a valid
        /// digit in it.
        /// </summary>
        static int GetIntegerValue(char c, int radix)
        {
            int n = -1;
            if (char.IsDigit(c))
            {
                n = c - '0';
            }
            else if (char.IsLower(c))
            {
                n = (c - 'a') + 10;
            }
            else if (char.IsUpper(c))
            {
                n = (c - 'A') + 10;
            }
            // Letters past the radix are rejected, e.g. 'g' gives 16, which is not below 16, so
            // the result is -1.
            if (n >= radix)
            {
                n = -1;
            }
            return n;
        }
    }
}
