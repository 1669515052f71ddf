using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    // A GE member (GE Babies features in the configuration, tests/data/ge): the GE cards, and the specialty drug
    // Center of Excellence card to the GE CoE program.
    [Collection("App")]
    public class GECoEProgramTests
    {
        [Fact]
        public void AGEMembersDashboardOpensTheCoEProgram()
        {
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("ge")))
            {
                var host = session.Host;
                host.Press("Don't Allow");
                Assert.True(host.WaitFor(() => host.Find("geSDProgCardView") != null), host.Screen());
                Assert.NotNull(host.Find("geBabiesCardView"));

                host.Tap("geSDProgCardView");
                Assert.True(host.WaitFor(() => host.Top is GECoEProgramActivity && host.Find("geCoeTitle") != null), host.Screen());
            }
        }
    }
}
