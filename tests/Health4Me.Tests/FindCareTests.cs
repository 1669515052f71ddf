using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using CrossCarrier;
using CrossCarrier.Droid;
using CrossCarrier.Model;
using CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions;
using Health4Me.Host;
using Xunit;

namespace Health4Me.Tests
{
    // Find care as the member reaches it: the Search tab lists the search features of the member's configuration
    // (a feature's value is its title) -> the pharmacies card opens the provider search screen (FindCareActivity,
    // "Pharmacies" shown as "Pharmacy Search") -> the device's location (ANDROID_MOCK_LOCATION, env.sh) is searched at
    // once: the gateway's pharmacysearch/filteredpharmaciesnearlocation answer (a POST reply document) is listed. A member
    // whose Search features hold "Primary Care Doctors" (tests/data/findcare) gets the doctors of providersearch near it.
    [Collection("App")]
    public class FindCareTests
    {
        static FindCareActivity OpenPharmacySearch(AndroidHost host)
        {
            host.Press("Don't Allow");
            host.Tap("Search");
            Assert.True(host.WaitFor(() => host.Find("Pharmacies") != null), host.Screen());
            host.Tap("Pharmacies");
            Assert.True(host.WaitFor(() => host.Top is FindCareActivity && host.Find("nameTextView") != null), host.Screen());
            return (FindCareActivity)host.Top;
        }

        // Preferred Only, in a section beside options of other kinds (the global provider search's), filters only when checked.
        [Fact]
        public void PreferredOnlyFiltersTheProvidersOnlyWhenChecked()
        {
            var preferred = new ProviderPreferredOption();
            var filter = new ProviderSearchFilter { providerFilterSections = new List<ProviderFilterSection> {
                new ProviderFilterSection("", new List<BaseProviderFilterOption> {
                    new ProviderDistanceOption(), preferred }) } };
            var providers = new[] { "true", "false" }.Select(p => new ProviderSearch { providerInfo = new ProviderInfo { preferred = p } }).ToList();
            Assert.Equal(2, filter.FilterProvidersLocally(providers).Count);
            preferred.isChecked = true;
            Assert.Equal("true", filter.FilterProvidersLocally(providers).Single().providerInfo.preferred);
        }

        [Fact]
        public void SearchTabListsThePharmaciesNearTheDevice()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                var search = OpenPharmacySearch(host);
                Assert.Equal("Pharmacy Search", search.SupportActionBar.Title);
                Assert.Equal(CrossCarrier.Model.ProviderSearchNode.Pharmacy, search.screenType);

                var rows = host.OnUi(() =>
                {
                    var list = (ViewGroup)search.FindViewById(Resource.Id.findcare_recyclerview);
                    return Enumerable.Range(0, list.ChildCount).Select(i => list.GetChildAt(i).FindViewById<TextView>(Resource.Id.nameTextView))
                        .Where(t => !string.IsNullOrEmpty(t?.Text)).Select(t => t.Text + " / " + ((View)t.Parent).FindViewById<TextView>(Resource.Id.addressTextView).Text).ToArray();
                });
                Assert.Equal(new[] { "Lakeside Pharmacy / 1120 Lake St W Minneapolis, MN 55408", "Northloop Drug / 301 Washington Ave N Minneapolis, MN 55401" }, rows);
                Assert.Equal("2 Pharmacies Found Near Your Location", host.OnUi(() => search.FindViewById<TextView>(Resource.Id.numberMessage).Text));
                Assert.Equal("My Location", ((TextView)host.Find("searchEditText")).Hint);
                Assert.Empty(host.Crashes);
            }
        }

        [Fact]
        public void SearchTabFindsPrimaryCareDoctorsNearTheDevice()
        {
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("findcare")))
            {
                var host = session.Host;
                host.Press("Don't Allow");
                host.Tap("Search");
                Assert.True(host.WaitFor(() => host.Find("Primary Care Doctors") != null), host.Screen());
                host.Tap("Primary Care Doctors");
                Assert.True(host.WaitFor(() => host.Top is FindCareActivity && host.Find("nameTextView") != null), host.Screen());
                foreach (var shown in new[] { "Lindqvist, Maya MD", "800 Washington Ave S Minneapolis, MN 55415", "1.2 miles", "Haddad, Omar DO", "2.8 miles" })
                    Assert.True(host.Find(shown) != null, shown + " not shown:\n" + host.Screen());
                Assert.Matches("^2 .*Primary Care Doctors Found ", ((TextView)host.Find("numberMessage")).Text);
                Assert.Empty(host.Crashes);
            }
        }

        // A place typed into the search box is looked up by the device's geocoder (its places: env.sh): a ZIP it knows is
        // searched there (the pharmacies near 55408: the reply for its latitude); for a place it does not know the app says
        // the location was not found and keeps the results it has.
        [Fact]
        public void ATypedZipIsSearchedThereAndAPlaceTheDeviceCannotLookUpIsNotFound()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                var search = OpenPharmacySearch(host);

                host.Type("searchEditText", "55408");
                host.Enter("searchEditText");
                Assert.True(host.WaitFor(() => host.Find("Northloop Drug") == null && host.Find("Lakeside Pharmacy") != null), host.Screen());
                host.Type("searchEditText", "Atlantis");
                host.Enter("searchEditText");
                Assert.True(host.WaitFor(() => host.Screen().Contains("-- dialog: Location Not Found")), host.Screen());
                Assert.Equal("Location Not Found", host.OnUi(() => search.FindViewById<TextView>(Resource.Id.numberMessage).Text));
                host.Press("Okay");
                Assert.NotNull(host.Find("Lakeside Pharmacy"));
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

        // A pharmacy of the results opens its details (FindCareDetailActivity, the screen PharmacySearchDetailActivity
        // repeats without its data): phone, address, hours and services of the gateway's answer.
        [Fact]
        public void APharmacyOfTheResultsOpensItsDetails()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                OpenPharmacySearch(host);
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
