using System.Linq;
using System.Net.Http;
using Android.App;
using Android.Content;
using Android.Widget;
using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    // The dashboard's Health & Wellness and Motion sections (a member with both features, tests/data/health-wellness):
    // the connected device's steps and its change (phd documents, the disconnect's reply) and the Motion details.
    [Collection("App")]
    public class HealthAndWellnessTests
    {
        static string Text(MemberSession s, string id) => ((TextView)s.Host.Find(id))?.Text;

        [Fact]
        public void TheConnectedDevicesStepsOpenFromTheSectionAndTheDeviceCanBeChanged()
        {
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("health-wellness")))
            {
                var host = session.Host;
                host.Press("Don't Allow");
                Assert.True(host.WaitFor(() => host.Find("phdViewStepsButton")?.Enabled == true), host.Screen());

                host.Tap("phdViewStepsButton");
                Assert.True(host.WaitFor(() => host.Top is PHDStepsActivity && Text(session, "bigNumber") == "8412"), host.Screen());
                Assert.NotNull(host.Find("Wed 12/09   10233 steps"));
                Assert.True(host.Tap("Month") && host.Find("Month").Selected && host.Find("Wed 12/09   10233 steps") != null, host.Screen());   // the month's page

                // changing the device disconnects the current one (a PUT) and opens the new device's sign-up page
                host.Tap("Change Device");
                Assert.True(host.WaitFor(() => host.Top is PHDChangeDeviceActivity && host.Find("changeFitbit") != null), host.Screen());
                host.Tap("changeFitbit");
                Assert.True(host.WaitFor(() => host.Top is PHDConnectDeviceActivity && ActivityThread.ExternalIntents.Any(i => i.Action == Intent.ActionView)), host.Screen());
            }
        }

        // With no registered device the section offers to add one: the device's sign-up page opens in the browser.
        [Fact]
        public void WithoutADeviceTheSectionAddsOneOnTheDevicesSite()
        {
            using (var session = MemberSession.Launch(MemberSession.DataFolder("health-wellness")))
            {
                using (var http = new HttpClient())
                    Assert.True(http.DeleteAsync("https://gateway.carrier.example/app/xcm-api-gateway/v1/phd/devices").Result.IsSuccessStatusCode);
                var host = session.Host;
                session.EnterCredentials();
                host.Tap("signInButton");
                session.PassFirstSignInHelp();
                host.Press("Don't Allow");
                Assert.True(host.WaitFor(() => host.Find("phdAddDeviceButton")?.Enabled == true), host.Screen());

                host.Tap("phdAddDeviceButton");
                Assert.True(host.WaitFor(() => host.Top is PHDAddDeviceActivity && host.Find("addFitBit") != null), host.Screen());
                host.Tap("addFitBit");
                Assert.True(host.WaitFor(() => ActivityThread.ExternalIntents.Any(i => i.Action == Intent.ActionView)), host.Screen());
                Assert.Equal("https://www.fitbit.example/oauth2/authorize?client_id=H4M&state=904512877", ActivityThread.ExternalIntents.Last().Data.ToString());
            }
        }

        [Fact]
        public void TheMotionSectionOpensTheDaysMotionDetails()
        {
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("health-wellness")))
            {
                var host = session.Host;
                host.Press("Don't Allow");
                Assert.True(host.WaitFor(() => host.Find("View your Motion activity") != null), host.Screen());

                host.Tap("View your Motion activity");
                Assert.True(host.WaitFor(() => host.Top is MotionDetailsActivity && Text(session, "motionDetailsYtdEarningsValue") == "$412.50"), host.Screen());
                Assert.Equal("76%", Text(session, "motionDetailsBatteryValue"));
                Assert.NotNull(host.Find("Tenacity"));
            }
        }
    }
}
