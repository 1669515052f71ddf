using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    // Find care before sign-in: once a member has signed out (sign-out keeps the member's configuration and marks the user
    // unauthenticated), the login screen offers Find Care, which searches with that member's plan: its search features, and
    // People -> Primary Care Doctors lists the providers of the gateway's providersearch (tests/data/findcare), asked with the
    // plan's product code (the search is made only with one).
    [Collection("App")]
    public class FindCareBeforeSignInTests
    {
        [Fact]
        public void AfterSignOutFindCareSearchesWithThePlanOfTheMemberWhoSignedOut()
        {
            using (var session = SettingsTests.OpenSettings("findcare"))
            {
                var host = session.Host;
                host.Tap("Logout");
                Assert.True(host.WaitFor(() => host.Top is LoginActivity && host.Find("Find Care") != null), host.Screen());

                host.Tap("Find Care");
                Assert.True(host.WaitFor(() => host.Top is UnauthenticatedProviderSearchActivity && host.Find("Pharmacies") != null), host.Screen());   // the plan's search features
                host.Tap("People");
                Assert.True(host.WaitFor(() => host.Top is MainSearchActivity && host.Find("Primary Care Doctors") != null), host.Screen());
                host.Tap("Primary Care Doctors");
                Assert.True(host.WaitFor(() => host.Top is FindCareActivity && host.Find("Lindqvist, Maya MD") != null), host.Screen());
                Assert.Empty(host.Crashes);
            }
        }
    }
}
