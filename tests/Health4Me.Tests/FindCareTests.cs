using Android.Widget;
using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    // Find care as the member reaches it: the Search tab lists the search features of the member's configuration
    // (a feature's value is its title) -> the pharmacies card opens the provider search screen (FindCareActivity,
    // "Pharmacies" shown as "Pharmacy Search") -> a place typed into its search box is looked up; this device has no
    // location service or geocoder, so the app says the location was not found.
    [Collection("App")]
    public class FindCareTests
    {
        [Fact]
        public void SearchTabOpensTheMembersPharmacySearch()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                host.Press("Don't Allow");
                host.Tap("Search");
                Assert.True(host.WaitFor(() => host.Find("Pharmacies") != null), host.Screen());

                host.Tap("Pharmacies");
                Assert.True(host.WaitFor(() => host.Top is FindCareActivity), host.Screen());
                var search = (FindCareActivity)host.Top;
                Assert.Equal("Pharmacy Search", search.SupportActionBar.Title);
                Assert.Equal(CrossCarrier.Model.ProviderSearchNode.Pharmacy, search.screenType);

                host.Type("searchEditText", "55401");
                host.Enter("searchEditText");
                Assert.True(host.WaitFor(() => host.Screen().Contains("-- dialog: Location Not Found")), host.Screen());
                Assert.Equal("Location Not Found", host.OnUi(() => search.FindViewById<TextView>(Resource.Id.numberMessage).Text));
                Assert.Empty(host.Crashes);
            }
        }

        // A search feature's own features (People -> its kinds of doctor) and its filter flag come from the member's
        // configuration (tests/data/search): People lists the doctors' kinds, and a kind with a filter offers it.
        [Fact]
        public void PeopleSearchListsTheConfiguredKindsAndOffersTheirFilter()
        {
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("search")))
            {
                var host = session.Host;
                host.Press("Don't Allow");
                host.Tap("Search");
                Assert.True(host.WaitFor(() => host.Find("People") != null), host.Screen());

                host.Tap("People");
                Assert.True(host.WaitFor(() => host.Top is MainSearchActivity && host.Find("OB/GYN") != null), host.Screen());
                host.Tap("Primary Care Doctors");
                Assert.True(host.WaitFor(() => host.Top is FindCareActivity), host.Screen());
                Assert.Equal(CrossCarrier.Model.ProviderSearchNode.Primary_Care_Physicians, ((FindCareActivity)host.Top).screenType);

                Assert.True(host.Tap("Filter"), host.Screen());
                Assert.True(host.WaitFor(() => host.Top is FindCareFilterActivity), host.Screen());
                Assert.Empty(host.Crashes);
            }
        }
    }
}
