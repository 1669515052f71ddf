using System.Linq;
using Android.Views;
using Android.Widget;
using CrossCarrier.Droid;
using Xunit;
using static CrossCarrier.Localizations.Localization;

namespace Health4Me.Tests
{
    // A global member's claims (tests/data/global) as the member reaches them: the dashboard's "View All Claims" -> the
    // filter, whose "Country" section lists the countries of the member's claims -> one country keeps its claims.
    [Collection("App")]
    public class GlobalClaimsFilterTests
    {
        [Fact]
        public void FilterListsTheClaimsCountriesAndKeepsOne()
        {
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("global")))
            {
                var host = session.Host;
                host.Press("Don't Allow");
                Assert.True(host.WaitFor(() => host.Find("viewAllClaimsButton") != null), host.Screen());
                host.Tap("viewAllClaimsButton");
                Assert.True(host.WaitFor(() => host.Top is ClaimsSummaryActivity && host.Find("main_provider_name") != null), host.Screen());

                host.Tap("Filter");
                Assert.True(host.WaitFor(() => host.Top is ClaimsFilterActivity && host.Find("Japan") != null), host.Screen());
                var names = host.OnUi(() =>
                {
                    var list = (ViewGroup)host.Top.FindViewById(Resource.Id.filterRecyclerView);
                    return Enumerable.Range(0, list.ChildCount).Select(i => list.GetChildAt(i).FindViewById<TextView>(Resource.Id.itemName).Text).ToArray();
                });
                var countries = names.SkipWhile(n => n != SharedLocalization.GetString("Claims_CountryLocation")).Skip(1).ToArray();
                Assert.Equal(new[] { "France", "Japan", "United States" }, countries);

                host.Tap(SharedLocalization.GetString("Common_All"));
                host.Tap("Avery Quinn");
                host.Tap("Jordan Quinn");
                host.Tap("Japan");
                host.Tap("Done");
                Assert.True(host.WaitFor(() => host.Top is ClaimsSummaryActivity), host.Screen());
                var providers = host.OnUi(() =>
                {
                    var list = (ViewGroup)host.Top.FindViewById(Resource.Id.rv_claims);
                    return Enumerable.Range(0, list.ChildCount).Select(i => list.GetChildAt(i).FindViewById<TextView>(Resource.Id.main_provider_name)?.Text).ToArray();
                });
                Assert.Equal(new[] { "Tokyo Bay Medical Center" }, providers);
                Assert.Empty(host.Crashes);
            }
        }
    }
}
