using System;
using Android.Widget;
using CrossCarrier.Droid;
using Xunit;
using Xunit.Abstractions;

namespace Health4Me.Tests
{
    [Collection("App")]
    public class AskMayoTests
    {
        readonly ITestOutputHelper output;
        public AskMayoTests(ITestOutputHelper output) { this.output = output; }

        [Fact]
        public void Explore()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                host.Press("Don't Allow");
                host.WaitFor(() => false, 1000);
                output.WriteLine(host.Screen());
                output.WriteLine("tap search: " + host.Tap("Search"));
                host.WaitFor(() => false, 1000);
                output.WriteLine(host.Screen());
                output.WriteLine(string.Join("\n", host.Crashes));
            }
        }
    }
}
