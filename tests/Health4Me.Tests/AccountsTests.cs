using System;
using System.Linq;
using Android.Widget;
using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    [Collection("App")]
    public class AccountsTests
    {
        static string Dump(Health4Me.Host.AndroidHost host, string step) =>
            "\n===== " + step + "\n" + string.Join("\n", host.Screen().Split('\n').Where(l => !System.Text.RegularExpressions.Regex.IsMatch(l, "^    FrameLayout #[A-Za-z_]*\\s*$")));

        [Fact]
        public void Scratch()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                var s = "";
                host.Press("Don't Allow");
                host.WaitFor(() => false, 2000);
                host.Tap("viewAllAccountsButton");
                host.WaitFor(() => false, 2000);
                host.Tap("FinancialBalancesFragment_FsaCurrentPlanDetail_ImageView");
                host.WaitFor(() => false, 2000);
                s += Dump(host, "fsa detail");
                host.Back(); host.WaitFor(() => false, 1000);
                host.Tap("financialBalanceHSALinkTextView");
                host.WaitFor(() => false, 2000);
                s += Dump(host, "hsa link");
                host.Back(); host.WaitFor(() => false, 1000);
                host.Back(); host.WaitFor(() => false, 1000);
                host.Tap("dashboard_view_all_cov_btn");
                host.WaitFor(() => false, 3000);
                s += Dump(host, "coverage");
                s += "\n" + string.Join("\n", CrossCarrier.Services.ServicesAnalytics.Instance.ReportedServices.Select(r => r.ServiceUrl + " " + r.HttpResponseCode))
                  + "\n" + string.Join("\n", host.Crashes.Select(c => c.ToString()));
                System.IO.File.WriteAllText("/tmp/t2/acc.txt", s);
            }
        }
    }
}
