using CrossCarrier.Droid;
using CrossCarrier.Model.Configuration;
using Xunit;

namespace Health4Me.Tests
{
    // A Dorlezo member signs in with the Dorlezo site's user name and password (the site's login reply, tests/data/dorlezo)
    // and keeps the prior policy: the dashboard opens on the site's session, with the site's benefit amounts (a family member's
    // too) and claims (claims/summary, then a claim's claims/detail, the reply for the claim asked).
    [Collection("App")]
    public class DorlezoSignInTests
    {
        // Signed in at the Dorlezo site: the page of the prior or the new policy (with priorPolicy: the prior one kept).
        static MemberSession AtThePolicyChoice(bool priorPolicy = false)
        {
            var session = MemberSession.Launch(MemberSession.DataFolder("dorlezo"));
            var host = session.Host;
            try
            {
                session.EnterCredentials("riley.moreno");
                host.Tap("Continue as Dorlezo user");
                Assert.True(host.WaitFor(() => host.Find("Prior Policy") != null && host.Find("New Policy") != null), host.Screen());
                if (priorPolicy)
                {
                    host.Tap("Prior Policy");
                    session.PassFirstSignInHelp();
                }
            }
            catch
            {
                session.Dispose();
                throw;
            }
            return session;
        }

        [Fact]
        public void APriorPolicyMemberGetsTheDorlezoSessionAndItsClaims()
        {
            using (var session = AtThePolicyChoice(priorPolicy: true))
            {
                var host = session.Host;
                var user = Assert.IsType<DorlezoConfigurationUser>(Configuration.SharedConfiguration.User);
                Assert.Equal("DZ4471820", user.MemberId);
                Assert.NotEmpty(user.SessionCookie);

                host.Press("Don't Allow");
                Assert.True(host.WaitFor(() => host.Find("North Valley Imaging") != null && host.Find("$600.00 to go") != null), host.Screen());
                host.Tap("dashboardClaimsSectionButton");
                Assert.True(host.WaitFor(() => host.Top is ClaimsSummaryActivity && host.Find("$1,180.50") != null), host.Screen());
                host.Tap("Lakeside Family Clinic");
                Assert.True(host.WaitFor(() => host.Top is ClaimDetailsActivity && host.Find("$145.00") != null), host.Screen());   // paid by the plan: the claim's detail
                host.Back();
                host.Tap("Summit Orthopedics");
                Assert.True(host.WaitFor(() => host.Top is ClaimDetailsActivity && host.Find("$520.00") != null), host.Screen());   // its own detail (detail.post.DZC-31022)
                Assert.Equal("Processed 06/02/26", host.Text("statusValue"));   // the site's Paid
                host.Back();
                host.Back();
                host.Tap("View Family Coverages");   // a family member of the claims' member selector, with the benefit amounts of that member
                Assert.True(host.WaitFor(() => host.Top is MemberPlanActivity && host.Find("$850.00 to go") != null), host.Screen());
                Assert.Equal("Rufus Abernathy", host.Text("nameTextView #2"));
            }
        }

        // The dashboard's ID card button shows the site's temporary ID card: the PDF of the login reply's card (fetched from the
        // address the reply gives), its first page (the page view shows once it is drawn).
        [Fact]
        public void APriorPolicyMembersIdCardIsTheSitesTemporaryCard()
        {
            using (var session = AtThePolicyChoice(priorPolicy: true))
            {
                var host = session.Host;
                host.Press("Don't Allow");
                host.Tap("idcardImageButton");
                Assert.True(host.WaitFor(() => host.Top is IDCardActivity && host.Find("pageview") != null), host.Screen());
                Assert.Single(SentRequests.To("GET", "plan.usablenet.example/mt/idcards/DZ4471820.pdf"));
            }
        }

        // The new policy is an HSID account's: register for one, or sign in with it on the form, now without the Dorlezo button.
        [Fact]
        public void ANewPolicyMemberSignsInWithHealthSafeId()
        {
            using (var session = AtThePolicyChoice())
            {
                var host = session.Host;
                host.Tap("New Policy");
                host.Tap("Register for a HealthSafe ID");   // registered (RESULT_OK): both migration pages give way to the sign-in form
                Assert.True(host.WaitFor(() => host.Find("signInButton") != null && host.Find("acceptButton") == null), host.Screen());
                host.Tap("Continue as Dorlezo user");
                Assert.True(host.WaitFor(() => host.Find("New Policy") != null), host.Screen());
                host.Tap("New Policy");
                host.Tap("Sign in with your HealthSafe ID");
                Assert.True(host.WaitFor(() => host.Find("signInButton") != null), host.Screen());
                Assert.Null(host.Find("dorlezoButton"));
            }
        }

        // A site that answers the login without a member (here: no login reply at all) leaves the sign-in form with its error.
        [Fact]
        public void ASignInTheSiteRefusesStaysOnTheForm()
        {
            using (var session = MemberSession.Launch())
            {
                var host = session.Host;
                session.EnterCredentials("riley.moreno");
                host.Tap("Continue as Dorlezo user");
                Assert.True(host.WaitFor(() => host.Find("Unable to Login. Please try again later.") != null), host.Screen());
                Assert.NotNull(host.Find("signInButton"));
            }
        }
    }
}
