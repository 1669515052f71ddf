using System.Net.Http;
using System.Text;
using Android.Widget;
using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    // The medicine cabinet's balance pay: with a balance due on the member's pharmacy account (medicinecabinet/balancedue),
    // a refill first asks for it (PreviousBalanceDialogFragment) -> "Pay Now" -> the checkout pays the balance with the
    // member's card (POST medicinecabinet/placebalancedueorder: a reply document) -> OK closes the cabinet.
    [Collection("App")]
    public class BalancePayTests
    {
        [Fact]
        public void ABalanceDueIsPaidBeforeARefill()
        {
            using (var session = MemberSession.SignIn())
            {
                using (var http = new HttpClient())
                    Assert.True(http.PutAsync("https://gateway.carrier.example/app/xcm-api-gateway/v1/medicinecabinet/balancedue",
                        new StringContent("{ \"balanceDue\": \"12.40\", \"patientId\": \"PT-558210\", \"result\": \"SUCCESS\" }", Encoding.UTF8, "application/json")).Result.IsSuccessStatusCode);
                var host = session.Host;
                host.Press("Don't Allow");
                session.OpenMedicineCabinet();
                Assert.True(host.WaitFor(() => host.Find("Refill") != null), host.Screen());
                host.Tap("Refill");
                Assert.True(host.WaitFor(() => host.Find("txtBalaneDue") != null), host.Screen());
                Assert.EndsWith(": $12.40", ((TextView)host.Find("txtBalaneDue")).Text);

                host.Tap("payNowLayout");
                Assert.True(host.WaitFor(() => host.Find("medicationCheckoutPlaceOrderButton") != null), host.Screen());
                host.Tap("medicationCheckoutPlaceOrderButton");
                Assert.True(host.WaitFor(() => ((TextView)host.Find("checkoutSummaryTotalValueTextView"))?.Text == " $12.40"), host.Screen());
                Assert.Equal("####-####-####-4242", ((TextView)host.Find("checkoutPaymentMethodDigitsCardTextView")).Text);
                host.Tap("medicineCabinetPlaceOrderButton");
                Assert.True(host.WaitFor(() => host.Screen().Contains("Your balance has been paid. You can now place your order.")), host.Screen());
                host.Press("OK");
                Assert.True(host.WaitFor(() => host.Top is MainActivity), host.Screen());
                Assert.Equal("0", CrossCarrier.DataHolder.DataHolder.Instance.dueBalance);
                Assert.Empty(host.Crashes);
            }
        }
    }
}
