using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using Android.Webkit;
using CrossCarrier.Droid;
using Health4Me.Host;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Health4Me.Tests
{
    // Paying the plan's share through Instamed (tests/data/instamed: a SelroRel subscriber, sequence number 00): the dashboard's
    // claims card -> "Payment History" / "Payment Accounts" -> InstamedWebViewActivity, which asks the gateway for the claim
    // provider's Instamed keys (v1/claims/claimprovider), posts the encrypted relay state (v1/claims/instamedrelaystatecall)
    // and opens the Instamed page that call answers.
    [Collection("App")]
    public class InstamedTests
    {
        const string Gateway = "https://gateway.carrier.example/app/xcm-api-gateway/v1";

        [Fact]
        public void PaymentHistoryOpensTheMembersInstamedPageAndItsCancelReturns()
        {
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("instamed")))
            {
                var host = session.Host;
                OpenClaims(host);
                Assert.True(host.WaitFor(() => host.Top is ClaimsSummaryActivity && host.Find("Payment History") != null), host.Screen());

                host.Tap("Payment History");
                Assert.True(host.WaitFor(() => host.Top is InstamedWebViewActivity && ((WebView)host.Find("web_view"))?.Url != null), host.Screen());
                Assert.Equal("https://pay.instamed.com/Form/Click2Pay/ViewHistory?PORTAL=renmefen&session=S-5120", host.OnUi(() => ((WebView)host.Find("web_view")).Url));

                // the page's Cancel goes to the cancelURL the relay state gave: the member is back on the claims
                host.Go("http://cancel.org");
                Assert.True(host.WaitFor(() => host.Top is ClaimsSummaryActivity), host.Screen());
                Assert.Empty(host.Crashes);
            }
        }

        // Without the provider's Instamed keys the page is not opened: "Service Not Available", and OK closes it.
        // A member who is not a SelroRel subscriber has no payment buttons.
        [Fact]
        public void PaymentAccountsWithoutProviderKeysSaysServiceNotAvailableAndOtherMembersHaveNoPaymentButtons()
        {
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("instamed")))
            {
                using (var http = new HttpClient())
                    Assert.True(http.DeleteAsync(Gateway + "/claims/claimprovider").Result.IsSuccessStatusCode);
                var host = session.Host;
                OpenClaims(host);
                Assert.True(host.WaitFor(() => host.Find("Payment Accounts") != null), host.Screen());
                host.Tap("Payment Accounts");
                Assert.True(host.WaitFor(() => host.Screen().Contains("Service Not Available")), host.Screen());
                Assert.Null(host.OnUi(() => ((WebView)host.Find("web_view"))?.Url));
                host.Press("OK");
                Assert.True(host.WaitFor(() => host.Top is ClaimsSummaryActivity), host.Screen());
            }

            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                OpenClaims(host);
                Assert.True(host.WaitFor(() => host.Find("Northfield Family Clinic") != null), host.Screen());
                Assert.Null(host.Find("Payment History"));
                Assert.Null(host.Find("Payment Accounts"));
            }
        }

        // Paying what the member may owe on one claim (tests/data/instamed-claim: a subscriber of the Dorlezo brand, a paid
        // claim with its billing provider's TIN and check's draft number): the claim's details -> "Make a Payment" -> Instamed's
        // new payment page, with the member's HSA in the relay state; its confirmURL closes it
        // and the claim's details are loaded again. "Payment Help" opens Instamed's help.
        [Fact]
        public void AClaimIsPaidOnInstamedAndItsDetailsReload()
        {
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("instamed-claim")))
            {
                var host = session.Host;
                OpenClaims(host);
                Assert.True(host.WaitFor(() => host.Find("Northfield Family Clinic") != null), host.Screen());
                host.Tap("Northfield Family Clinic");
                Assert.True(host.WaitFor(() => host.Find("buttonMakePayment") != null), host.Screen());
                Assert.Equal("You May Owe: $40.00", host.OnUi(() => ((Android.Widget.TextView)host.Find("youMayOwe")).Text));

                // Payment Help is Instamed's own help page, under the title "Help"
                host.Tap("buttonPaymentHelp");
                Assert.True(host.WaitFor(() => host.Top is InstamedWebViewActivity && host.Top.Title == "Help"), host.Screen());
                Assert.Equal("https://www.instamed.com/Click2Pay/help.html", host.OnUi(() => ((WebView)host.Find("web_view")).Url));
                host.Back();
                Assert.True(host.WaitFor(() => host.Top is ClaimDetailsActivity), host.Screen());

                host.Tap("buttonMakePayment");
                Assert.True(host.WaitFor(() => host.Top is InstamedWebViewActivity && ((WebView)host.Find("web_view"))?.Url != null), host.Screen());
                Assert.Equal("https://pay.instamed.com/Form/Click2Pay/NewPayment?PORTAL=renmefen&session=S-7702", host.OnUi(() => ((WebView)host.Find("web_view")).Url));
                var relayState = JObject.Parse(SentRequests.To("POST", "claims/instamedrelaystatecall").Last().body);
                Assert.Equal(("HSA-55120034", "1843.27"), (Decrypted(relayState["empHsaAcctNum"]), Decrypted(relayState["empHsaAcctBal"])));
                // paid: the gateway's claim now owes nothing, and the reloaded details offer no payment
                var paid = File.ReadAllText(Path.Combine(MemberSession.DataFolder("instamed-claim"), "gateway.carrier.example/app/xcm-api-gateway/v1/claims/claimdetails?claimNumber=C2610045.json")).Replace("\"youMayOwe\": 40.0", "\"youMayOwe\": 0.0");
                using (var http = new HttpClient())
                    Assert.True(http.PutAsync(Gateway + "/claims/claimdetails?claimNumber=C2610045", new StringContent(paid)).Result.IsSuccessStatusCode);
                host.Go("http://confirm.org");
                Assert.True(host.WaitFor(() => host.Top is ClaimDetailsActivity && host.OnUi(() => ((Android.Widget.TextView)host.Find("youMayOwe"))?.Text) == "You May Owe: $0.00"), host.Screen());
                Assert.Null(host.Find("buttonMakePayment"));
                Assert.True(host.Crashes.Count == 0, string.Join("\n", host.Crashes));
            }
        }

        // A relay state value decrypted with the provider's parameterEncryptionKey (claims/claimprovider), as Instamed reads it.
        static string Decrypted(JToken hex)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = Convert.FromHexString("00112233445566778899AABBCCDDEEFF");
                return Encoding.UTF8.GetString(aes.DecryptEcb(Convert.FromHexString((string)hex), PaddingMode.PKCS7));
            }
        }

        static void OpenClaims(AndroidHost host)
        {
            host.Press("Don't Allow");
            Assert.True(host.WaitFor(() => host.Find("dashboardClaimsSectionButton") != null), host.Screen());
            host.Tap("dashboardClaimsSectionButton");
        }
    }
}
