using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using CrossCarrier.Droid;
using CrossCarrier.Localizations;
using Xunit;

namespace Health4Me.Tests
{
    // Accounts and coverage: the dashboard's accounts card (feature FinancialAccounts; v1/financial/accounts.json: an HSA,
    // a medical FSA and a closed HSA) -> View Details -> FinancialBalancesActivity; the coverage card -> MemberPlanActivity
    // (v1/memberplan.json).
    [Collection("App")]
    public class AccountsTests
    {
        [Fact]
        public void DashboardAccountsCardAndDetailsShowTheMembersOpenAccounts()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                host.Press("Don't Allow");
                Assert.True(host.WaitFor(() => host.Find("viewAllAccountsButton")?.Enabled == true), host.Screen());
                var card = host.OnUi(() => Texts(host.Find("accountHSANTR")));
                Assert.Equal(new[] { "Health Savings Account", "Available Balance", "$1,843.27", "HRA", "Available Balance", "$612.50" }, card);

                Assert.True(host.Tap("viewAllAccountsButton"));
                Assert.True(host.WaitFor(() => host.Top is FinancialBalancesActivity && host.Find("availableBalanceAmountTextView") != null), host.Screen());
                Assert.Equal("Health Savings Account", ((TextView)host.Find("titleTextView")).Text);
                Assert.Equal("$2,093.27", ((TextView)host.Find("currentBalanceAmountTextView")).Text);
                Assert.Equal("$1,843.27", ((TextView)host.Find("availableBalanceAmountTextView")).Text);
                Assert.Equal("$500.00", ((TextView)host.Find("investmentBalanceAmountTextView")).Text);
                Assert.Equal("TOTAL $2,593.27", ((TextView)host.Find("totalBalanceAmountTextView")).Text);
                Assert.DoesNotContain("$9.99", host.Screen());   // the closed account is left out
            }
        }

        [Fact]
        public void DashboardCoverageButtonShowsTheMembersPlan()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                host.Press("Don't Allow");
                Assert.True(host.WaitFor(() => host.Find("dashboard_view_all_cov_btn")?.Enabled == true), host.Screen());
                Assert.True(host.Tap("dashboard_view_all_cov_btn"));
                Assert.True(host.WaitFor(() => host.Top is MemberPlanActivity && host.Find("nameTextView") != null), host.Screen());
                Assert.Equal("Avery Quinn", ((TextView)host.Find("nameTextView")).Text);
                Assert.Equal("$1,150.00 to go", ((TextView)host.Find("deductibleRemainingAmountTextView")).Text);
                Assert.Equal("$350.00 out of $1,500.00", ((TextView)host.Find("deductibleProgressTextView")).Text);
                Assert.Equal("$2,400.00 to go", ((TextView)host.Find("outOfPocketRemainingAmountTextView")).Text);
                host.Back();   // back leaves the plan for the dashboard, not for an empty plan screen
                Assert.True(host.WaitFor(() => host.Top is MainActivity), host.Screen());
            }
        }

        // The balances screen's branches (an FSA plan year's details, the HSA guide) and a gateway error on the dashboard.
        [Fact]
        public void AccountDetailsGuideAndGatewayError()
        {
            using (var session = MemberSession.Launch())
            {
                var host = session.Host;
                PlanYearsFromToday("member");
                session.EnterCredentials();
                host.Tap("signInButton");
                session.PassFirstSignInHelp();
                int crashes = host.Crashes.Count;
                host.Press("Don't Allow");
                Assert.True(host.WaitFor(() => host.Find("viewAllAccountsButton")?.Enabled == true), host.Screen());
                host.Tap("viewAllAccountsButton");
                Assert.True(host.WaitFor(() => host.Find("FinancialBalancesFragment_FSA_RecyclerView") != null), host.Screen());

                // the FSA's plan year (this year's) -> its details
                var fsa = (ViewGroup)host.Find("FinancialBalancesFragment_FSA_RecyclerView");
                var year = host.OnUi(() => Descendants(fsa).OfType<LinearLayout>().Single(r => r.Visibility == ViewStates.Visible && (r.Id == Resource.Id.FinancialBalancesFragment_FsaCurrentRow_LinearLayout || r.Id == Resource.Id.FinancialBalancesFragment_FsaPreviousRow_LinearLayout)));
                var planYear = host.OnUi(() => Texts(year).First());
                Assert.Equal(DateTime.Today.Year + " Plan Year", planYear);
                host.Run(() => Descendants(year).OfType<Button>().First().PerformClick());
                Assert.True(host.WaitFor(() => host.Top is FinancialBalancesDetailActivity), host.Screen());
                Assert.Equal("FSA", ((TextView)host.Find("fragment_financialAccountBalancesDetailFragment_titleTextView")).Text);
                Assert.Equal(planYear + " Eligible Amount", ((TextView)host.Find("fragment_financialAccountBalancesDetailFragment_availableBalanceLabel_TextView")).Text);
                host.Back();

                // the HSA's guide opens the plan's page on HSAs
                Assert.True(host.WaitFor(() => host.Top is FinancialBalancesActivity), host.Screen());
                host.Tap("How to Use My HSA");
                Assert.True(host.WaitFor(() => host.Top is FinancialAccountTypeWebViewActivity), host.Screen());
                Assert.Contains("/HSAUse", ((WebView)host.Find("privacy_webview")).Url);
                Assert.True(host.Crashes.Count == crashes, string.Join("\n", host.Crashes.Skip(crashes)));
            }

            using (var session = MemberSession.Launch())
            {
                // the gateway has no accounts document: the card says the app's general error, and its details stay shut
                using (var http = new HttpClient())
                    Assert.True(http.DeleteAsync("https://gateway.carrier.example/app/xcm-api-gateway/v1/financial/accounts").Result.IsSuccessStatusCode);
                var host = session.Host;
                host.Type("userName", "avery.quinn");
                host.Type("password", "secret");
                host.Tap("signInButton");
                session.PassFirstSignInHelp();
                host.Press("Don't Allow");
                Assert.True(host.WaitFor(() => ((TextView)host.Find("errorIndicator"))?.Text == Localization.SharedLocalization.GetString("Common_GeneralError")), host.Screen());
                Assert.False(host.Find("viewAllAccountsButton").Enabled);
            }
        }

        // A member with an HRA and an FSA of two plan years (tests/data/accounts): the HRA's how-to link opens the plan's HRA
        // page (its X closes it), and last year's row of the FSA (headed with its name) is tapped for its details.
        [Fact]
        public void HraHowToPageAndLastYearsFsaDetails()
        {
            using (var session = MemberSession.Launch(MemberSession.DataFolder("accounts")))
            {
                var host = session.Host;
                PlanYearsFromToday("accounts");
                session.EnterCredentials();
                host.Tap("signInButton");
                session.PassFirstSignInHelp();
                host.Press("Don't Allow");
                Assert.True(host.WaitFor(() => host.Find("viewAllAccountsButton")?.Enabled == true), host.Screen());
                host.Tap("viewAllAccountsButton");
                Assert.True(host.WaitFor(() => host.Find("How to Use My HRA") != null), host.Screen());
                Assert.Equal("$415.00", ((TextView)host.Find("FinancialBalancesFragment_HraRemaingAmount_TextView")).Text);

                host.Tap("How to Use My HRA");
                Assert.True(host.WaitFor(() => host.Top is FinancialAccountTypeWebViewActivity), host.Screen());
                Assert.Contains("/hub/HRAUseFirst", host.OnUi(() => ((WebView)host.Find("privacy_webview")).Url));
                host.Tap("xButton");
                Assert.True(host.WaitFor(() => host.Top is FinancialBalancesActivity), host.Screen());

                Assert.Equal("Medical FSA", ((TextView)host.Find("FinancialBalancesFragment_FSAHeader_TextView")).Text);
                Assert.True(host.Tap("FinancialBalancesFragment_FsaPreviousPlanDetail_ImageView"));
                Assert.True(host.WaitFor(() => host.Top is FinancialBalancesDetailActivity), host.Screen());
                Assert.Equal(DateTime.Today.Year - 1 + " Plan Year Eligible Amount", ((TextView)host.Find("fragment_financialAccountBalancesDetailFragment_availableBalanceLabel_TextView")).Text);
                Assert.Equal("$96.15", ((TextView)host.Find("fragment_financialAccountBalancesDetailFragment_totalAvailableBalanceAmount_TextView")).Text);
                Assert.Empty(host.Crashes);
            }
        }

        // The balances screen shows an FSA's plan years of this year and last year only: the data's (2026, 2025) are moved
        // to those on the server before sign-in.
        static void PlanYearsFromToday(string member)
        {
            const string path = "gateway.carrier.example/app/xcm-api-gateway/v1/financial/accounts";
            var accounts = Regex.Replace(File.ReadAllText(Path.Combine(MemberSession.DataFolder(member), path + ".json")), "\"(2026|2025)-",
                m => "\"" + (DateTime.Today.Year - (m.Groups[1].Value == "2026" ? 0 : 1)) + "-");
            using (var http = new HttpClient())
                Assert.True(http.PutAsync("https://" + path, new StringContent(accounts, Encoding.UTF8, "application/json")).Result.IsSuccessStatusCode);
        }

        static IEnumerable<View> Descendants(View v)
        {
            yield return v;
            if (v is ViewGroup g) foreach (var c in g.Children.ToList()) foreach (var d in Descendants(c)) yield return d;
        }

        static List<string> Texts(View v) => Descendants(v).Where(d => d.Visibility == ViewStates.Visible).OfType<TextView>().Select(t => t.Text).Where(t => !string.IsNullOrEmpty(t)).ToList();
    }
}
