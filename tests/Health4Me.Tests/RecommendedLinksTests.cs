using System.Linq;
using Android.Webkit;
using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    // Recommended links, a Search tab feature (tests/data/features): the vendor links document
    // (secure.communityplan.example/FADService/services/getVendorLinks) grouped by kind, and one link opened in the app's web view.
    [Collection("App")]
    public class RecommendedLinksTests
    {
        [Fact]
        public void GroupsTheMembersLinksAndOpensOne()
        {
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("features")))
            {
                var host = session.Host;
                host.Press("Don't Allow");
                host.Tap("Search");
                Assert.True(host.WaitFor(() => host.Find("Recommended Links") != null), host.Screen());
                host.Tap("Recommended Links");
                Assert.True(host.WaitFor(() => host.Top is RecommendedLinksActivity && host.Find("Find a Dentist") != null), host.Screen());
                Assert.Equal(new[] { "Behavioral Health", "Dental", "Vision" }, host.Texts(Resource.Id.recommendedLinkTitle).Where(t => t != "").ToArray());
                Assert.Equal(new[] { "Counseling Services", "Crisis Line", "Find a Dentist", "Find an Eye Doctor", "Eyewear Benefits" },
                    host.Texts(Resource.Id.recommendedLinkTextView).Where(t => t != "").ToArray());

                host.Tap("Find a Dentist");
                Assert.True(host.WaitFor(() => host.Top is BasicWebViewActivity), host.Screen());
                Assert.Equal("https://dental-vendor.example/search?state=IA", ((WebView)host.Find("webView1"))?.Url);
                Assert.Empty(host.Crashes);
            }
        }
    }
}
