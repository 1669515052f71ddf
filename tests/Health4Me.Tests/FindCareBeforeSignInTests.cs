using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    // Find care before sign-in: the login screen's Find Care opens the provider search of a visitor (people and places).
    [Collection("App")]
    public class FindCareBeforeSignInTests
    {
        [Fact]
        public void AVisitorSearchesThePlansPeopleAndPlaces()
        {
            using (var session = MemberSession.Launch())
            {
                var host = session.Host;
                host.Tap("Find Care");
                Assert.True(host.WaitFor(() => host.Top is UnauthenticatedProviderSearchActivity && host.Find("Places") != null), host.Screen());

                host.Tap("People");
                Assert.True(host.WaitFor(() => host.Top is MainSearchActivity && host.Find("Primary Care Doctors") != null), host.Screen());
            }
        }
    }
}
