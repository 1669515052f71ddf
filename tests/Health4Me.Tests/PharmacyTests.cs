using System;
using Android.Widget;
using CrossCarrier.Droid;
using Xunit;
using Xunit.Abstractions;

namespace Health4Me.Tests
{
    [Collection("App")]
    public class PharmacyTests
    {
        readonly ITestOutputHelper output;
        public PharmacyTests(ITestOutputHelper output) { this.output = output; }

        [Fact]
        public void Explore()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                host.Press("Don't Allow");
                host.WaitFor(() => false, 3000);
                output.WriteLine(host.Screen());
                host.Tap("dashboardPrescriptionSectionButton");
                host.WaitFor(() => false, 3000);
                output.WriteLine(host.Screen());
            }
        }
    }
}
