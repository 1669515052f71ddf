using Android.Widget;
using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    // Settings: the main menu's Settings item opens the settings screen; the member turns notifications on,
    // the app registers the device with the gateway (tests/data/member/.../pushnotification/registerdevice.json) and keeps the choice.
    [Collection("App")]
    public class SettingsTests
    {
        [Fact]
        public void SettingsOpenFromTheMenuAndKeepNotificationsTurnedOn()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                host.Press("Don't Allow");

                Assert.True(host.Tap("Settings"));
                Assert.True(host.WaitFor(() => host.Top is SettingsActivity), host.Screen());
                Assert.Equal("Enable Notifications", ((TextView)host.Find("settingspageEnableNotifLabel")).Text);
                var notifications = (Switch)host.Find("pushNotificationSwitch");
                Assert.False(notifications.Checked);

                host.Tap("pushNotificationSwitch");
                Assert.True(host.WaitFor(() => !host.Screen().Contains("Syncing")), host.Screen());
                Assert.DoesNotContain("Couldn't update preference", host.Screen());
                Assert.True(notifications.Checked);

                host.Back();
                Assert.True(host.WaitFor(() => host.Top is MainActivity), host.Screen());
                host.Tap("Settings");
                Assert.True(host.WaitFor(() => host.Top is SettingsActivity), host.Screen());
                Assert.True(((Switch)host.Find("pushNotificationSwitch")).Checked);
            }
        }
    }
}
