using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using Android.Widget;
using CrossCarrier.Droid;
using CrossCarrier.Droid.Activities;
using Xunit;

namespace Health4Me.Tests
{
    // The dashboard: its cards in the order the member chose (the Customize Dashboard button at the foot opens the cards'
    // list; a dragged row moves its card), and a pull down that fetches the member's documents again.
    [Collection("App")]
    public class DashboardTests
    {
        static readonly string[] CardTitles = { "dash_coverage_section_title", "accountsTitle", "dashboardClaimsSectionTitle", "dashboardPrescitpionSectionTitle", "ihr_title" };

        [Fact]
        public void CustomizeDashboardDragsPrescriptionsToTheTopOfTheDashboard()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                host.Press("Don't Allow");
                Assert.True(host.WaitFor(() => host.Find("customize_ok_button") != null), host.Screen());
                Assert.Equal(CardTitles, CardOrder(host.Screen()));

                host.Tap("customize_ok_button");
                Assert.True(host.WaitFor(() => host.Top is CustomizeDashboardActivity), host.Screen());
                Assert.True(host.Drag("Prescriptions", "Coverage"), host.Screen());
                Assert.Equal("Prescriptions", ((TextView)host.Find("dashboard_tv")).Text);
                Assert.Equal("Coverage", ((TextView)host.Find("dashboard_tv #2")).Text);

                host.Back();
                Assert.True(host.WaitFor(() => host.Top is MainActivity), host.Screen());
                Assert.Equal(new[] { CardTitles[3], CardTitles[0], CardTitles[1], CardTitles[2], CardTitles[4] }, CardOrder(host.Screen()));

                // and back as it was, for the member's next sign-in
                host.Tap("customize_ok_button");
                Assert.True(host.WaitFor(() => host.Top is CustomizeDashboardActivity), host.Screen());
                Assert.True(host.Drag("Prescriptions", "dashboard_tv #4"));
                host.Back();
                Assert.True(host.WaitFor(() => host.Top is MainActivity), host.Screen());
                Assert.Equal(CardTitles, CardOrder(host.Screen()));
                Assert.Empty(host.Crashes);
            }
        }

        [Fact]
        public void PullingTheDashboardDownShowsTheAccountsAsTheGatewayHasThemNow()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                host.Press("Don't Allow");
                Assert.True(host.WaitFor(() => ((TextView)host.Find("balanceValue"))?.Text == "$1,843.27"), host.Screen());

                var accounts = File.ReadAllText(Path.Combine(MemberSession.DataFolder(), "gateway.carrier.example/app/xcm-api-gateway/v1/financial/accounts.json"));
                using (var http = new HttpClient())
                    Assert.True(http.PutAsync("https://gateway.carrier.example/app/xcm-api-gateway/v1/financial/accounts",
                        new StringContent(accounts.Replace("\"1843.27\"", "\"1905.12\""), Encoding.UTF8, "application/json")).Result.IsSuccessStatusCode);

                Assert.True(host.Pull(), host.Screen());
                Assert.True(host.WaitFor(() => ((TextView)host.Find("balanceValue"))?.Text == "$1,905.12"), host.Screen());
                Assert.Null(host.Find("Pull the screen down to refresh"));   // the hint goes once the member has pulled
                Assert.Empty(host.Crashes);
            }
        }

        // the dashboard cards' titles (by id) in the order the screen shows them
        static string[] CardOrder(string screen) => CardTitles.OrderBy(id => screen.IndexOf("#" + id + " ")).ToArray();
    }
}
