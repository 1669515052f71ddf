using System;
using Android.Widget;
using CrossCarrier.Droid;
using Xunit;
using Xunit.Abstractions;

namespace Health4Me.Tests
{
    [Collection("App")]
    public class ContactUsTests
    {
        readonly ITestOutputHelper output;
        public ContactUsTests(ITestOutputHelper output) { this.output = output; }

        [Fact]
        public void Explore()
        {
            using (var s = MemberSession.SignIn())
            {
                var host = s.Host;
                host.Press("Don't Allow");
                output.WriteLine(host.Screen());
                host.Tap("Contact");
                host.WaitFor(() => false, 3000);
                output.WriteLine(host.Screen());
                host.Tap("Messages");
                host.WaitFor(() => false, 3000);
                output.WriteLine(host.Screen());
                host.Tap("DORDEDEX Customer Care – Your prior authorization was approved – 11/24/2026");
                host.WaitFor(() => false, 2000);
                output.WriteLine(host.Screen());
                foreach (var c in host.Crashes) output.WriteLine(c.ToString());
            }
        }
    }
}
