using Com.Synevan.Healthsafeid.Activities;
using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    // Registration from the sign-in screen: the Dorlezo button -> the migration page -> register -> the HSID SDK's
    // registration activity, started for a result by the migration page; back returns to that page.
    [Collection("App")]
    public class RegistrationTests
    {
        [Fact]
        public void DorlezoButtonLeadsToHsidRegistration()
        {
            using (var session = MemberSession.Launch())
            {
                var host = session.Host;
                Assert.True(host.Tap("Continue as Dorlezo user"), host.Screen());
                Assert.True(host.Tap("Register for a HealthSafe ID"), host.Screen());
                Assert.True(host.WaitFor(() => host.Top is HSIDRegisterActivity), host.Screen());
                Assert.Equal("REGISTER_NEW_USER", host.Top.Intent.GetStringExtra("type"));

                host.Back();
                Assert.True(host.WaitFor(() => host.Top is LoginActivity && host.Find("acceptButton") != null), host.Screen());
            }
        }
    }
}
