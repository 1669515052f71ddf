using System.Linq;
using System.Net.Http;
using Android.App;
using Android.Views;
using Android.Widget;
using CrossCarrier.Droid;
using Health4Me.Host;
using Newtonsoft.Json.Linq;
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

        // The filter keeps its rows for the app's life: "All" unchecks every row (tapped twice when it was not checked).
        static void UncheckAll(AndroidHost host)
        {
            host.Tap(SharedLocalization.GetString("Common_All"));
            if (host.Screen().Contains("[x]")) host.Tap(SharedLocalization.GetString("Common_All"));
        }

        // The filter with only that row checked, then Done: the claims it keeps.
        static string[] Filtered(AndroidHost host, string row)
        {
            host.Tap("Filter");
            Assert.True(host.WaitFor(() => host.Top is ClaimsFilterActivity && host.Find(row) != null), host.Screen());
            UncheckAll(host);
            host.Tap(row);
            host.Tap("Done");
            Assert.True(host.WaitFor(() => host.Top is ClaimsSummaryActivity), host.Screen());
            return Column(host, Resource.Id.main_provider_name);
        }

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

                Assert.Equal(new[] { "Bright Smile Dental" }, Filtered(host, "Jordan Quinn"));
                Assert.Equal(new[] { "Northfield Family Clinic", "Lakeside Pharmacy", "Bright Smile Dental" }, Filtered(host, SharedLocalization.GetString("Common_All")));
                Assert.Empty(host.Crashes);
            }
        }
        // A pharmacy claim opens the Rx detail (claimdetails?claimNumber=R2609117): the medicine, its Rx number and who paid what.
        [Fact]
        public void RxClaimShowsItsPrescriptionDetail()
        {
            using (var session = OpenClaims())
            {
                var host = session.Host;
                host.Tap("Lakeside Pharmacy");
                Assert.True(host.WaitFor(() => host.Top is ClaimDetailsActivity && Text(host, "medicationValue") == "Lisinopril 10 MG Tablet"), host.Screen());
                Assert.Equal("RX-4410027", Text(host, "RxIDValue"));
                Assert.Equal("Dr. Lena Ortiz", Text(host, "prescriberbyValue"));
                Assert.Equal("$52.30", Text(host, "dordedexPlanpaid"));
                Assert.Equal("$10.00", Text(host, "youpaidValue"));
                Assert.Equal(SharedLocalization.GetString("Claims_ClaimDetail"), Text(host, "dordedexReferenceNumber"));
                Assert.Empty(host.Crashes);
            }
        }

        // A dental claim opens the dental detail (claims/global/detail?claimKey=...&coverageType=dental) with the member's
        // managed-claim note (claims/managedclaim?claimNumber=...&draftNumber=...).
        [Fact]
        public void DentalClaimShowsItsDentalDetailAndNote()
        {
            using (var session = OpenClaims())
            {
                var host = session.Host;
                host.Tap("Bright Smile Dental");
                Assert.True(host.WaitFor(() => host.Top is ClaimDetailsActivity && Text(host, "claimNoteValueTextView") == "Asked about the second tooth"), host.Screen());
                Assert.Equal("D2608033", Text(host, "claimNumberValue"));
                Assert.Equal("$240.00", Text(host, "allowedAmountValue"));
                Assert.Equal("$192.00", Text(host, "planPaidValue"));
                Assert.Equal(SharedLocalization.GetString("Claims_YOUMAYOWE:") + "$48.00", Text(host, "youMayOweValue"));
                Assert.Equal(SharedLocalization.GetString("Claims_ClaimDetail"), Text(host, "titletext"));
                Assert.Empty(host.Crashes);
            }
        }

        // The dental claim's managed-claim actions: flag and mark paid toggle (the claim was flagged, not paid) and a new note
        // is saved; each is a POST of the whole managed claim to claims/managedclaim (stored by the server: no reply document).
        [Fact]
        public void ClaimIsUnflaggedMarkedPaidAndGetsANewNote()
        {
            using (var session = OpenClaims())
            {
                var host = session.Host;
                host.Tap("Bright Smile Dental");
                Assert.True(host.WaitFor(() => host.Top is ClaimDetailsActivity && Text(host, "claimNoteValueTextView") == "Asked about the second tooth"), host.Screen());
                Assert.True(host.Find("buttonFlag").Selected);
                Assert.False(host.Find("buttonMarkPaid").Selected);

                host.Tap("buttonFlag");
                Assert.True(host.WaitFor(() => host.Find("buttonFlag")?.Selected == false), host.Screen());
                host.Tap("buttonMarkPaid");
                Assert.True(host.WaitFor(() => host.Find("buttonMarkPaid")?.Selected == true), host.Screen());
                host.Tap("buttonNote");
                Assert.True(host.WaitFor(() => host.Top is ClaimDetailsCreateNoteActivity && Text(host, "noteEditText") == "Asked about the second tooth"), host.Screen());
                host.Type("noteEditText", "Called the office on 09/10");
                host.Tap("saveButton");
                host.Press(SharedLocalization.GetString("Common_OK"));
                Assert.True(host.WaitFor(() => host.Top is ClaimDetailsActivity && Text(host, "claimNoteValueTextView") == "Called the office on 09/10"), host.Screen());

                using (var http = new HttpClient())
                {
                    var sent = JObject.Parse(http.GetStringAsync("https://gateway.carrier.example/app/xcm-api-gateway/v1/claims/managedclaim").Result);
                    Assert.Equal(("D2608033", "DR-66201", "2026-08-21", "2026-08-21"), ((string)sent["claimNumber"], (string)sent["draftNumber"], (string)sent["fstSrvcDt"], (string)sent["lstSrvcDt"]));
                    Assert.Equal((false, true, "Called the office on 09/10"), ((bool)sent["followUp"], (bool)sent["markPaid"], (string)sent["claimNote"]));
                }
                Assert.Empty(host.Crashes);
            }
        }

        // When the gateway has no managed claim for a managed claim (404), the detail says the service is unavailable
        // (the managed claim was left null and the detail crashed).
        [Fact]
        public void ManagedClaimTheGatewayCannotGiveIsReportedUnavailable()
        {
            using (var session = OpenClaims())
            {
                var host = session.Host;
                using (var http = new HttpClient())
                    Assert.True(http.DeleteAsync("https://gateway.carrier.example/app/xcm-api-gateway/v1/claims/managedclaim?claimNumber=D2608033&draftNumber=DR-66201").Result.IsSuccessStatusCode);
                host.Tap("Bright Smile Dental");
                Assert.True(host.WaitFor(() => Dialog.Showing.Any(d => d.HostMessage == SharedLocalization.GetString("Claims_ServiceUnableManaged"))), host.Screen());
                Assert.Empty(host.Crashes);
            }
        }

        // A claim type checked alone in the filter keeps that type's claims and leaves the other rows unchecked; "Flagged" keeps
        // the claims the member flagged (the claims document's managed-claim indicators).
        [Fact]
        public void FilterKeepsOneClaimTypeOrTheFlaggedClaims()
        {
            using (var session = OpenClaims())
            {
                var host = session.Host;
                host.Tap("Filter");
                Assert.True(host.WaitFor(() => host.Top is ClaimsFilterActivity && host.Find("Dental") != null), host.Screen());
                UncheckAll(host);
                host.Tap("Dental");
                Assert.Equal(1, host.Screen().Split('\n').Count(l => l.Contains("[x]")));
                host.Tap("Done");
                Assert.True(host.WaitFor(() => host.Top is ClaimsSummaryActivity), host.Screen());
                Assert.Equal(new[] { "Bright Smile Dental" }, Column(host, Resource.Id.main_provider_name));
                Assert.Equal(new[] { "Bright Smile Dental" }, Filtered(host, "Flagged"));
                Assert.Empty(host.Crashes);
            }
        }

        // A C&S member's claims come in cards by time since the service (tests/data/claims-cns), and a claim opens its
        // detail with its service lines (claims/global/detail?claimKey=...).
        [Fact]
        public void CandSMemberSeesClaimsByPeriodAndAClaimsServices()
        {
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("claims-cns")))
            {
                var host = session.Host;
                host.Press("Don't Allow");
                Assert.True(host.WaitFor(() => host.Find("viewAllClaims") != null), host.Screen());
                host.Tap("viewAllClaims");
                Assert.True(host.WaitFor(() => host.Top is ClaimsSummaryActivity && host.Find("ST. LUKE HOSPITAL") != null), host.Screen());
                var providers = host.OnUi(() =>
                {
                    var card = (ViewGroup)host.Top.FindViewById(Resource.Id.claimsOverLastOveraYearCardLL);
                    return Enumerable.Range(0, card.ChildCount).Select(i => card.GetChildAt(i).FindViewById<TextView>(Resource.Id.claimProvider)?.Text).Where(t => t != null).ToArray();
                });
                Assert.Contains("ST. LUKE HOSPITAL", providers);   // served 03/2026: over six months ago on any later day (the others join it as they age)
                Assert.NotNull(host.Find("NORTH STAR DENTAL"));

                host.Tap("RIVERBEND COMMUNITY HEALTH");
                Assert.True(host.WaitFor(() => host.Top is ClaimDetailsActivity && Text(host, "claimDetailItemClaimNumValue") == "S5512001"), host.Screen());
                Assert.NotNull(host.Find("99213"));
                Assert.NotNull(host.Find("87880"));
                Assert.Empty(host.Crashes);
            }
        }
    }
}
