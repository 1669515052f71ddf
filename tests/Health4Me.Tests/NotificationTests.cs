using System.Linq;
using Android.App;
using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    // Push notifications: a push message becomes a notification whose tap signs in again and opens the Messages tab
    // (the notifications folder: NotificationsTests).
    [Collection("App")]
    public class NotificationTests
    {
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
