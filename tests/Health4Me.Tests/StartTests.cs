using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Android.Widget;
using CrossCarrier.Droid;
using CrossCarrier.Exceptions;
using CrossCarrier.Services;
using Xunit;

namespace Health4Me.Tests
{
    // The start through the host: launch -> sign-in screen -> user name and password -> the member's dashboard, with
    // the member's configuration and plan served by the gateway replacement (tests/data/member).
    [Collection("App")]
    public class StartTests
    {
        // A gateway refusal (401) without a body ends the session as one with a body does: InvalidSessionException.
        [Fact]
        public async Task AGatewayRefusalWithoutABodyIsAnInvalidSession()
        {
            var refusal = new HttpResponseMessage(HttpStatusCode.Unauthorized) { Content = new StringContent("") };
            await Assert.ThrowsAsync<InvalidSessionException>(() => refusal.EnsureGatewaySuccess());
        }

        [Fact]
        public void SignInRefusesAnEmptyPasswordThenOpensTheMembersDashboard()
        {
            using (var session = MemberSession.Launch())
            {
                var host = session.Host;
                Assert.IsType<LoginActivity>(host.Top);

                host.Type("userName", "avery.quinn");
                host.Tap("signInButton");
                Assert.IsType<LoginActivity>(host.Top);
                Assert.Contains("Please enter your username and password.", host.Screen());

                host.Type("password", "Secret-123");
                host.Tap("signInButton");
                session.PassFirstSignInHelp();
                host.Press("Don't Allow");   // a first sign-in asks about push notifications
                Assert.True(host.WaitFor(() => ((TextView)host.Find("deductableValue"))?.Text.StartsWith("$1,150.00") == true), host.Screen());
                Assert.Equal("Avery Quinn", ((TextView)host.Find("dashboard_user_name")).Text);
            }
        }
    }
}
