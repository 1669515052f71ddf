using System.Linq;
using Android.App;
using Android.Widget;
using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    // Notifications: the member's notifications folder (tests/data/notifications) lists the plan's alerts and health
    // information, and one opens with its content; a push message becomes a notification whose tap signs in again
    // and opens the Messages tab.
    [Collection("App")]
    public class NotificationTests
    {
        [Fact]
        public void ANotificationOpensWithItsContent()
        {
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("notifications")))
            {
                var host = session.Host;
                host.Press("Don't Allow");
                Assert.True(host.Tap("Messages"));
                Assert.True(host.WaitFor(() => host.Find("Notifications (1)") != null), host.Screen());
                host.Tap("Notifications (1)");
                Assert.True(host.WaitFor(() => host.Top is NonSecureNotificationActivity && host.Find("Flu season") != null), host.Screen());
                Assert.NotNull(host.Find("Verify your email address"));

                host.Tap("Flu season");
                Assert.True(host.WaitFor(() => host.Top is NonSecureNotificationDetailActivity), host.Screen());
                Assert.Equal("Flu season", ((TextView)host.Find("notificationTitleTextView")).Text);
                Assert.Equal("Flu shots are covered at in-network pharmacies and clinics.", ((TextView)host.Find("notificationDescrpTextView")).Text);
                Assert.Empty(host.Crashes);
            }
        }

        [Fact]
        public void APushMessageIsShownAndItsTapOpensMessagesAfterSignIn()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                host.Press("Don't Allow");

                Assert.True(host.Push("from=104857 body=Your claim C2610045 was paid"));
                Assert.Equal("Your claim C2610045 was paid", host.OnUi(() => NotificationManager.Posted.Values.Single().Text));

                Assert.True(host.OpenNotification("was paid"));
                Assert.True(host.WaitFor(() => host.Top is LoginActivity), host.Screen());
                Assert.Empty(host.OnUi(() => NotificationManager.Posted.Values.ToList()));

                host.Type("userName", "avery.quinn");
                host.Type("password", "secret");
                host.Tap("signInButton");
                Assert.True(host.WaitFor(() => host.Top is MainActivity && ((MainActivity)host.Top).SupportActionBar.Title == "Messages"), host.Screen());
                Assert.NotNull(host.Find("Inbox (1)"));
                Assert.Empty(host.Crashes);
            }
        }
    }
}
