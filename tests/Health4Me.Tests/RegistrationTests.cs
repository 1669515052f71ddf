using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    // Registration from the sign-in screen: the Dorlezo button -> the migration page -> register -> the HSID SDK's
    // registration activity, started for a result by the migration page; once the member has registered (RESULT_OK)
    // the migration page gives way to the sign-in form.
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
                Assert.True(host.WaitFor(() => host.Top is LoginActivity && host.Find("acceptButton") == null && host.Find("signInButton") != null), host.Screen());
            }
        }
    }
}
