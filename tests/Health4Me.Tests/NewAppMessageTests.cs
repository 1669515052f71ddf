using Android.Widget;
using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    // After sign-in, the member's new app messages (member/newappmessage, tests/data/new-app-message) come before the
    // dashboard, one after the other; the last one's "open the app" button goes on to the dashboard.
    [Collection("App")]
    public class NewAppMessageTests
    {
        [Fact]
        public void TheNewAppMessageComesBeforeTheDashboard()
        {
            using (var session = MemberSession.Launch(MemberSession.DataFolder("new-app-message")))
            {
                var host = session.Host;
                session.EnterCredentials("jordan.ellis");
                host.Tap("signInButton");
                Assert.True(host.WaitFor(() => host.Top is NewAppMessageActivity && host.Find("MessageHeader") != null), host.Screen());
                Assert.Equal("Refill on the go", ((TextView)host.Find("MessageHeader")).Text);
                Assert.Equal("Get Health4Me Rx", ((TextView)host.Find("DownloadButton")).Text);

                host.Tap("Continue to Health4Me");
                Assert.True(host.WaitFor(() => host.Text("MessageHeader") == "Your ID cards, offline"), host.Screen());   // the next message, with its one button
                Assert.True(host.Tap("Go to Health4Me"), host.Screen());
                session.PassFirstSignInHelp();
                host.Press("Don't Allow");
                Assert.True(host.WaitFor(() => ((TextView)host.Find("dashboard_user_name"))?.Text == "Jordan Ellis"), host.Screen());
            }
        }

        // A message the member asked not to see again is not shown at the next sign-in.
        [Fact]
        public void AMessageNotToBeShownAgainIsLeftOutNextTime()
        {
            var data = MemberSession.DataFolder("new-app-message-once");
            using (var session = MemberSession.Launch(data))
            {
                var host = session.Host;
                session.EnterCredentials("jordan.ellis");
                host.Tap("signInButton");
                Assert.True(host.WaitFor(() => host.Top is NewAppMessageActivity && host.Find("Don't show this again") != null), host.Screen());
                host.Tap("Don't show this again");
                session.PassFirstSignInHelp();
            }
            using (var session = MemberSession.SignIn(data))
                Assert.IsType<MainActivity>(session.Host.Top);
        }
    }
}
