using System;
using System.Linq;
using Android.Views;
using Android.Widget;
using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    [Collection("App")]
    public class ClaimsTests
    {
        [Fact]
        public void Scratch()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                host.Press("Don't Allow");
                host.WaitFor(() => false, 2000);
                host.Tap("dashboardClaimsSectionButton");
                host.WaitFor(() => false, 2000);
                host.Tap("Northfield Family Clinic");
                host.WaitFor(() => false, 2000);
                host.Back();
                host.WaitFor(() => false, 2000);
                System.IO.File.WriteAllText("/tmp/t1/s4.txt", host.Screen() + string.Join("\n", host.Crashes));
                host.Run(() => ((Menu)host.Top.OptionsMenu).Items.First(i => i.TitleFormatted == "Filter").ActionView.PerformClick());
                host.WaitFor(() => false, 2000);
                System.IO.File.WriteAllText("/tmp/t1/s5.txt", host.Screen() + string.Join("\n", host.Crashes));
            }
        }
    }
}
