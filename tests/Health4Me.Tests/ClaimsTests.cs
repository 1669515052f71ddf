using System;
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
                host.WaitFor(() => false, 3000);
                System.IO.File.WriteAllText("/tmp/t1/s1.txt", host.Screen());
                host.Tap("dashboardClaimsSectionButton");
                host.WaitFor(() => false, 3000);
                System.IO.File.WriteAllText("/tmp/t1/s2.txt", host.Screen());
                host.Tap("Northfield Family Clinic");
                host.WaitFor(() => false, 3000);
                System.IO.File.WriteAllText("/tmp/t1/s3.txt", host.Screen() + string.Join("\n", host.Crashes));
            }
        }
    }
}
