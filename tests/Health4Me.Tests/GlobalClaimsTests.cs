using System.Linq;
using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    // A global member's claims (tests/data/global): the dashboard's reimbursement card opens the member's reimbursements
    // (claims/reimbursements), newest first, one of them with the claims it paid and their total; "View All Claims" opens
    // a claim abroad with its country and its amount in the original and in the converted currency (claims/global/detail).
    [Collection("App")]
    public class GlobalClaimsTests
    {
        [Fact]
        public void ReimbursementCardListsNewestFirstAndOpensOneWithItsClaimsAndTotal()
        {
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("global")))
            {
                var host = session.Host;
                host.Press("Don't Allow");
                Assert.True(host.Tap("globalDashBoardClaimsReimbursementCardView"), host.Screen());
                Assert.True(host.WaitFor(() => host.Top is ClaimsReimbursementActivity && host.Find("paymentRefNum") != null), host.Screen());
                Assert.Equal(new[] { "C-55877", "W-55102", "C-56010" }, host.Texts(Resource.Id.paymentRefNum));
                Assert.Equal(new[] { "4 Nov 2026", "21 Oct 2026", "30 Sep 2026" }, host.Texts(Resource.Id.date));
                Assert.Equal(new[] { "USD 165.5", "EUR 304", "GBP 88.4" }, host.Texts(Resource.Id.amount));

                host.Tap("C-55877");
                Assert.True(host.WaitFor(() => host.Top is ClaimsReimbursementDetailActivity), host.Screen());
                Assert.Equal("Check", host.Text("paymentTypeValue"));
                Assert.Equal("Check # ", host.Text("checkNumberLabel"));
                Assert.Equal(new[] { "G7708090", "G7707031" }, host.Texts(Resource.Id.claimIdValue).Where(t => t != "").ToArray());
                Assert.Contains("USD 120", host.Texts(Resource.Id.paidAmountValue));
                Assert.Contains("USD 45.5", host.Texts(Resource.Id.paidAmountValue));
                Assert.Equal(new[] { "USD 165.5" }, host.Texts(Resource.Id.totalValue).Where(t => t != "").ToArray());
                Assert.Empty(host.Crashes);
            }
        }

        [Fact]
        public void ClaimAbroadShowsItsCountryAndOriginalAndConvertedAmounts()
        {
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("global")))
            {
                var host = session.Host;
                host.Press("Don't Allow");
                Assert.True(host.WaitFor(() => host.Find("CLINIQUE DU PARC") != null), host.Screen());
                Assert.Equal("France", host.Text("country1Text"));
                host.Tap("viewAllClaimsButton");
                Assert.True(host.WaitFor(() => host.Top is ClaimsSummaryActivity && host.Find("Clinique Du Parc") != null), host.Screen());

                host.Tap("Clinique Du Parc");
                Assert.True(host.WaitFor(() => host.Text("claim_fragment_global_detail_value_claim_number") == "G7710021"), host.Screen());
                Assert.Equal("Paris, France", host.Text("claim_fragment_global_detail_value_location_detail"));
                Assert.Equal("EUR 380.00*", host.Text("claim_fragment_global_detail_value_billed_amount_1"));
                Assert.Equal("USD 412.75", host.Text("claim_fragment_global_detail_value_billed_amount_2"));
                Assert.Empty(host.Crashes);
            }
        }
    }
}
