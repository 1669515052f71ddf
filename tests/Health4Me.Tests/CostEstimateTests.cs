using System.Linq;
using Android.Views;
using Android.Widget;
using CrossCarrier.Droid;
using Health4Me.Host;
using Xunit;
using static CrossCarrier.Localizations.Localization;

namespace Health4Me.Tests
{
    // Estimate drug cost as the member reaches it: the Search tab's "Estimate Drug Cost" (a feature under the member's
    // "Search" configuration) -> four letters of a drug name -> the gateway's pharmacy/drugs matches -> one drug's dosages
    // from pharmacy/drugs/details -> "Estimate" prices the dosage at the device's location (pharmacy/drugs/cost).
    [Collection("App")]
    public class CostEstimateTests
    {
        static void OpenDrugSearch(AndroidHost host)
        {
            host.Press("Don't Allow");
            host.Tap(SharedLocalization.GetString("Dashboard_Search"));
            Assert.True(host.WaitFor(() => host.Find("Estimate Drug Cost") != null), host.Screen());
            host.Tap("Estimate Drug Cost");
            Assert.True(host.WaitFor(() => host.Top is EstimateDrugCostSearchActivity), host.Screen());
        }

        [Fact]
        public void SearchTabFindsTheDrugAndPricesItsDosage()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                OpenDrugSearch(host);

                host.Type("drug_cost_estimate_search_edittext", "lisi");
                Assert.True(host.WaitFor(() => host.Find("name") != null), host.Screen());
                var names = host.OnUi(() =>
                {
                    var list = (ViewGroup)host.Top.FindViewById(Resource.Id.drug_cost_estimate_search_recyclerview);
                    return Enumerable.Range(0, list.ChildCount).Select(i => list.GetChildAt(i).FindViewById<TextView>(Resource.Id.name).Text + " / " + list.GetChildAt(i).FindViewById<TextView>(Resource.Id.type).Text).ToArray();
                });
                Assert.Equal(new[] { "Lisinopril / Generic", "Lisinopril-hydrochlorothiazide / Generic" }, names);

                host.Tap("Lisinopril");
                Assert.True(host.WaitFor(() => host.Top is EstimateDrugCostDetailsActivity && ((Button)host.Find("drugDetailsEstimateButton"))?.Enabled == true), host.Screen());
                Assert.Equal("Lisinopril", ((TextView)host.Find("drugDetailsName")).Text);
                var dosages = host.OnUi(() => { var a = ((Spinner)host.Find("drugDetailsDosageSpinner")).Adapter; return Enumerable.Range(0, a.Count).Select(i => a.GetItem(i).ToString()).ToArray(); });
                Assert.Equal(new[] { "Lisinopril 10 Mg Tablet", "Lisinopril 20 Mg Tablet" }, dosages);
                Assert.Equal("30", ((TextView)host.Find("drugDetailsDaysSupply")).Text);
                host.Type("drugDetailsQuantity", "3");
                host.Tap("drugDetailsFrequency");   // the quantity's period: Day, Week or Month
                Assert.True(host.Tap("Week"), host.Screen());

                host.Tap("drugDetailsEstimateButton");
                Assert.True(host.WaitFor(() => host.Top is EstimateDrugCostFinalActivity && host.Find("Lakeside Pharmacy") != null), host.Screen());
                Assert.Equal("Lisinopril 10 Mg Tablet x 3 a Week", ((TextView)host.Find("finalOrderLabelTextView")).Text);
                foreach (var price in new[] { "Retail", "30 Day Supply", "$13.40", "$5.00", "$8.40", "Home Delivery", "$35.20", "$10.00" })
                    Assert.True(host.Find(price) != null, price + " not shown:\n" + host.Screen());
                Assert.Empty(host.Crashes);
            }
        }

        // With the device's location off (ANDROID_MOCK_LOCATION empty) the dosage is not priced: the app asks for a location.
        [Fact]
        public void WithoutTheDevicesLocationTheDosageIsNotPriced()
        {
            var location = System.Environment.GetEnvironmentVariable("ANDROID_MOCK_LOCATION");
            System.Environment.SetEnvironmentVariable("ANDROID_MOCK_LOCATION", "");
            try
            {
                using (var session = MemberSession.SignIn())
                {
                    var host = session.Host;
                    OpenDrugSearch(host);
                    host.Type("drug_cost_estimate_search_edittext", "lisi");
                    Assert.True(host.WaitFor(() => host.Find("Lisinopril") != null), host.Screen());
                    host.Tap("Lisinopril");
                    Assert.True(host.WaitFor(() => ((Button)host.Find("drugDetailsEstimateButton"))?.Enabled == true), host.Screen());

                    host.Tap("drugDetailsEstimateButton");
                    Assert.Equal("Your location is off; turn it on to find pharmacies near you.", ((TextView)host.Find("drugDetailsStatus")).Text);
                    Assert.IsType<EstimateDrugCostDetailsActivity>(host.Top);
                    Assert.Empty(host.Crashes);
                }
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("ANDROID_MOCK_LOCATION", location);
            }
        }

        // A drug name the gateway cannot answer shows the app's "unavailable" message; fewer than four letters take it
        // away and ask for a drug name again.
        [Fact]
        public void GatewayErrorOnADrugSearchShowsTheUnavailableMessage()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                OpenDrugSearch(host);

                host.Type("drug_cost_estimate_search_edittext", "zzzz");
                Assert.True(host.WaitFor(() => host.Find("searching_drug_text") is TextView t && t.Text == "This service is currently unavailable, please try again later."), host.Screen());
                Assert.Null(host.Find("name"));

                host.Type("drug_cost_estimate_search_edittext", "zzz");
                Assert.True(host.WaitFor(() => host.Find("searching_drug_text") == null), host.Screen());
                Assert.Equal("Search Drug Name", ((TextView)host.Find("drug_cost_estimate_search_edittext")).Hint);
                Assert.Empty(host.Crashes);
            }
        }

        // Estimate care cost (tests/data/care-cost: a member with the feature CARECOSTESTIMATORIOWA and a zip code): the
        // Search tab's card -> the HCCE page signed in (m.sso) -> accept -> the treatments of the HCCE host -> a treatment,
        // whose care paths the page is asked for; then the page drives the screens by its hcce: addresses: the care paths
        // found, the one chosen (its estimate), the final estimate.
        [Fact]
        public void TreatmentThenThePagesCarePathAndFinalEstimate()
        {
            using (var session = MemberSession.Launch(MemberSession.DataFolder("care-cost")))
            {
                var host = session.Host;
                session.EnterCredentials("avery+quinn");   // a user name with a sign the form's body encodes
                host.Tap("signInButton");
                session.PassFirstSignInHelp();
                host.Press("Don't Allow");
                host.Tap(SharedLocalization.GetString("Dashboard_Search"));
                Assert.True(host.WaitFor(() => host.Find("Estimate Care Cost") != null), host.Screen());
                host.Tap("Estimate Care Cost");
                Assert.True(host.WaitFor(() => host.Top is TermsofUseActivity && host.Page?.Url == "https://m.costestimator.example/ctmobile/secure/m.sso"), host.Screen());
                Assert.Contains("&UserID=avery%2Bquinn&", System.Text.Encoding.UTF8.GetString(host.Page.PostData));
                host.Tap("accept");
                Assert.True(host.WaitFor(() => host.Find("Colonoscopy") != null), host.Screen());
                Assert.Null(host.Find("decline"));   // the treatments cover the terms' buttons

                host.Tap("Knee Arthroscopy");
                Assert.True(host.WaitFor(() => host.Find("textViewforheader") is TextView t && t.Text == "Knee Arthroscopy"), host.Screen());
                Assert.Contains("getCarePathList('T101');", host.Page.Scripts);
                Assert.True(host.Go("hcceViewChange://{\"webViewName\":\"carepathlist\",\"viewid\":\"carepathlist\",\"count\":\"2\",\"zipcode\":\"55401-2210\"}"));
                Assert.Equal("2 Care Paths Found", ((TextView)host.Find("txtview_count")).Text);
                Assert.Equal("Zip Code: 554012210", ((TextView)host.Find("txtview_zipcode")).Text);
                host.Back();   // back from the care paths: the treatments alone, then the treatment again
                Assert.True(host.WaitFor(() => host.Find("Colonoscopy") != null && host.Find("btnview_help") == null), host.Screen());
                host.Tap("Knee Arthroscopy");
                Assert.True(host.WaitFor(() => host.Find("btnview_help") != null && host.Find("Colonoscopy") == null), host.Screen());

                Assert.True(host.Go("hcceNotificationReceived://CHOOSE_CAREPATH_CLICK//{\"carePathCode\":\"KNEEARTH\"}"));
                Assert.Contains("startPersonalize('KNEEARTH')", host.Page.Scripts);
                Assert.True(host.Go("hcceViewChange://{\"webViewName\":\"Knee Arthroscopy - Outpatient\",\"viewid\":\"carepathhome\",\"personalized\":\"false\"}"));
                Assert.True(host.WaitFor(() => ((TextView)host.Find("tvName"))?.Text == "Avery Quinn"), host.Screen());   // whose estimate
                host.Tap("finalEstimate");
                Assert.Contains("goToFinalEstimate()", host.Page.Scripts);
                Assert.True(host.Go("hcceViewChange://{\"webViewName\":\"finalestimate\",\"viewid\":\"finalestimate\"}"));
                Assert.NotNull(host.Find("btn_save_this_estimate"));
                Assert.Empty(host.Crashes);
            }
        }
    }
}
