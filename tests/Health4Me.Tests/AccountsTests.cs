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
        [Fact]
        public void Scratch()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                host.Press("Don't Allow");
                host.WaitFor(() => false, 3000);
                var s = host.Screen();
                host.Tap("viewAllAccountsButton");
                host.WaitFor(() => false, 3000);
                s += "\n=====\n" + host.Screen() + "\n" + string.Join("\n", CrossCarrier.Services.ServicesAnalytics.Instance.ReportedServices.Select(r => r.ServiceUrl + " " + r.HttpResponseCode))
                  + "\n" + string.Join("\n", host.Crashes.Select(c => c.ToString()));
                System.IO.File.WriteAllText("/tmp/t2/acc.txt", s);
            }
        }
    }
}
