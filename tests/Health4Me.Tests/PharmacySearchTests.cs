using Android.Widget;
using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    // Pharmacy search as the member reaches it: Search -> Pharmacies -> the pharmacies near the device's location (the
    // gateway's reply to pharmacysearch/filteredpharmaciesnearlocation) -> one pharmacy's details (FindCareDetailActivity,
    // the screen PharmacySearchDetailActivity repeats without its data): phone, address, hours and services.
    [Collection("App")]
    public class PharmacySearchTests
    {
        [Fact]
        public void PharmacyResultsOpenAPharmacysDetails()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                host.Press("Don't Allow");
                host.Tap("Search");
                Assert.True(host.WaitFor(() => host.Find("Pharmacies") != null), host.Screen());
                host.Tap("Pharmacies");
                Assert.True(host.WaitFor(() => host.Top is FindCareActivity && host.Find("Lakeside Pharmacy") != null), host.Screen());
                Assert.NotNull(host.Find("Northloop Drug"));

                host.Tap("Lakeside Pharmacy");
                Assert.True(host.WaitFor(() => host.Top is FindCareDetailActivity && host.Find("providerName") != null), host.Screen());
                string Text(string id) => ((TextView)host.Find(id))?.Text;
                Assert.Equal("Lakeside Pharmacy", Text("providerName"));
                Assert.Equal("612-555-0190", Text("phoneValueLabel"));
                Assert.Equal("1120 Lake St W\nMinneapolis, MN 55408", Text("addressValue"));
                Assert.Equal("8AM - 8PM Sun-Mon", Text("providerSearchDetails_hours_value"));
                Assert.Equal("24 Hour\nDrive-Thru\n90 Day Supply\n", Text("providerSearchDetails_services_value"));
                Assert.Empty(host.Crashes);
            }
        }
    }
}
