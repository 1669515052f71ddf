using Android.Widget;
using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    // The dashboard's Health & Wellness and Motion sections (a member with both features, tests/data/health-wellness):
    // the connected device's steps (phd documents) and the Motion details (motion documents).
    [Collection("App")]
    public class HealthAndWellnessTests
    {
        static string Text(MemberSession s, string id) => ((TextView)s.Host.Find(id))?.Text;

        [Fact]
        public void TheConnectedDevicesStepsOpenFromTheHealthAndWellnessSection()
        {
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("health-wellness")))
            {
                var host = session.Host;
                host.Press("Don't Allow");
                Assert.True(host.WaitFor(() => host.Find("phdViewStepsButton")?.Enabled == true), host.Screen());

                host.Tap("phdViewStepsButton");
                Assert.True(host.WaitFor(() => host.Top is PHDStepsActivity && Text(session, "bigNumber") == "8412"), host.Screen());
                Assert.NotNull(host.Find("Wed 12/09   10233 steps"));
            }
        }

        [Fact]
        public void TheMotionSectionOpensTheDaysMotionDetails()
        {
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("health-wellness")))
            {
                var host = session.Host;
                host.Press("Don't Allow");
                Assert.True(host.WaitFor(() => host.Find("Motion Action Message") != null), host.Screen());

                host.Tap("Motion Action Message");
                Assert.True(host.WaitFor(() => host.Top is MotionDetailsActivity && Text(session, "motionDetailsYtdEarningsValue") == "$412.50"), host.Screen());
                Assert.Equal("76%", Text(session, "motionDetailsBatteryValue"));
                Assert.NotNull(host.Find("Tenacity"));
            }
        }
    }
}
