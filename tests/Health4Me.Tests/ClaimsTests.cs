using System.Linq;
using Android.Views;
using Android.Widget;
using CrossCarrier.Droid;
using Health4Me.Host;
using Xunit;
using static CrossCarrier.Localizations.Localization;

namespace Health4Me.Tests
{
    // The member's claims as the member reaches them: the dashboard's claims card (the member's own latest claims from the
    // gateway's claims document) -> "View All Claims" -> every claim of the family -> one claim's detail (claims/claimdetails).
    [Collection("App")]
    public class ClaimsTests
    {
        static string Text(AndroidHost host, string id) => ((TextView)host.Find(id))?.Text;

        static string[] Column(AndroidHost host, int id) => host.OnUi(() =>
        {
            var list = (ViewGroup)host.Top.FindViewById(Resource.Id.rv_claims);
            return Enumerable.Range(0, list.ChildCount).Select(i => list.GetChildAt(i).FindViewById<TextView>(id).Text).ToArray();
        });

        static MemberSession OpenClaims()
        {
            var session = MemberSession.SignIn();
            var host = session.Host;
            try
            {
                host.Press("Don't Allow");
                Assert.True(host.WaitFor(() => host.Find("NORTHFIELD FAMILY CLINIC") != null), host.Screen());   // the dashboard card: the member's own claims
                Assert.Null(host.Find("BRIGHT SMILE DENTAL"));   // a family member's claim is only in the full list
                host.Tap("dashboardClaimsSectionButton");
                Assert.True(host.WaitFor(() => host.Top is ClaimsSummaryActivity && host.Find("main_provider_name") != null), host.Screen());
            }
            catch
            {
                session.Dispose();
                throw;
            }
            return session;
        }

        [Fact]
        public void DashboardCardOpensTheFamilysClaimsAndAClaimsDetail()
        {
            using (var session = OpenClaims())
            {
                var host = session.Host;
                Assert.Equal(new[] { "Northfield Family Clinic", "Lakeside Pharmacy", "Bright Smile Dental" }, Column(host, Resource.Id.main_provider_name));
                Assert.Equal(new[] { "Avery Quinn", "Avery Quinn", "Jordan Quinn" }, Column(host, Resource.Id.patient_name));
                Assert.Equal(new[] { "$245.00", "$62.30", "$310.00" }, Column(host, Resource.Id.main_claim_amount));

                host.Tap("Northfield Family Clinic");
                Assert.True(host.WaitFor(() => host.Top is ClaimDetailsActivity && Text(host, "providerID") == "C2610045"), host.Screen());
                Assert.Equal("NORTHFIELD FAMILY CLINIC", Text(host, "providerName"));
                Assert.Equal("Avery Quinn", Text(host, "patientName"));
                Assert.Equal("Processed 10/28/26", Text(host, "statusValue"));
                Assert.Equal("$180.00", Text(host, "paidByPlan"));
                Assert.Equal("$25.00", Text(host, "appliedDeductable"));
                Assert.Equal(SharedLocalization.GetString("Claims_YOUMAYOWE:") + "$40.00", Text(host, "youMayOwe"));
                Assert.Empty(host.Crashes);
            }
        }

        // Back from a claim the list is rebuilt from the claims already fetched; the filter keeps one family member's
        // claims, and "All" brings every claim back.
        [Fact]
        public void ListComesBackFromADetailAndFiltersByMemberOrAll()
        {
            using (var session = OpenClaims())
            {
                var host = session.Host;
                host.Tap("Northfield Family Clinic");
                Assert.True(host.WaitFor(() => host.Top is ClaimDetailsActivity), host.Screen());
                host.Back();
                Assert.True(host.WaitFor(() => host.Top is ClaimsSummaryActivity && host.Find("main_provider_name") != null), host.Screen());
                Assert.Equal(3, Column(host, Resource.Id.main_provider_name).Length);

                host.Tap("Filter");
                Assert.True(host.WaitFor(() => host.Top is ClaimsFilterActivity && host.Find("Jordan Quinn") != null), host.Screen());
                host.Tap(SharedLocalization.GetString("Common_All"));
                host.Tap("Jordan Quinn");
                host.Tap("Done");
                Assert.True(host.WaitFor(() => host.Top is ClaimsSummaryActivity), host.Screen());
                Assert.Equal(new[] { "Bright Smile Dental" }, Column(host, Resource.Id.main_provider_name));

                host.Tap("Filter");
                Assert.True(host.WaitFor(() => host.Top is ClaimsFilterActivity && host.Find("Jordan Quinn") != null), host.Screen());
                host.Tap(SharedLocalization.GetString("Common_All"));
                host.Tap("Done");
                Assert.True(host.WaitFor(() => host.Top is ClaimsSummaryActivity), host.Screen());
                Assert.Equal(new[] { "Northfield Family Clinic", "Lakeside Pharmacy", "Bright Smile Dental" }, Column(host, Resource.Id.main_provider_name));
                Assert.Empty(host.Crashes);
            }
        }
    }
}
