using Android.Webkit;
using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    // Request direct pay as a global member reaches it (tests/data/global): Search -> "Other Places" -> a place of the
    // results (providersearch, near the device's location) -> its details -> "Request Direct Pay" opens the global
    // site's direct pay request for that provider in the app's web view.
    [Collection("App")]
    public class RequestPayTests
    {
        [Fact]
        public void GlobalMemberRequestsDirectPayFromAProvidersDetails()
        {
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("global")))
            {
                var host = session.Host;
                host.Press("Don't Allow");
                host.Tap("Search");
                Assert.True(host.WaitFor(() => host.Find("Other Places") != null), host.Screen());
                host.Tap("Other Places");
                Assert.True(host.WaitFor(() => host.Top is FindCareActivity && host.Find("Lakeshore Imaging Center") != null), host.Screen());

                host.Tap("Lakeshore Imaging Center");
                Assert.True(host.WaitFor(() => host.Top is FindCareDetailActivity && host.Find("Request Direct Pay") != null), host.Screen());
                host.Tap("Request Direct Pay");
                Assert.True(host.WaitFor(() => host.Top is BasicWebViewActivity && host.Find("webView1") != null), host.Screen());
                Assert.EndsWith("/requests/newservice/F-330918", host.OnUi(() => ((WebView)host.Find("webView1")).Url));
                Assert.Empty(host.Crashes);
            }
        }
    }
}
