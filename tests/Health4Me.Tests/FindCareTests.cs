using System;
using Android.Widget;
using CrossCarrier.Droid;
using Xunit;
using Xunit.Abstractions;

namespace Health4Me.Tests
{
    [Collection("App")]
    public class FindCareTests
    {
        readonly ITestOutputHelper output;
        public FindCareTests(ITestOutputHelper output) { this.output = output; }

        [Fact]
        public void Explore()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                host.Press("Don't Allow");
                host.WaitFor(() => false, 1000);
                output.WriteLine("tap search: " + host.Tap("Search"));
                host.WaitFor(() => false, 1000);
                output.WriteLine(host.Screen());
                host.Tap("Pharmacies");
                host.WaitFor(() => false, 2000);
                output.WriteLine(host.Screen());
                host.Type("searchEditText", "55401");
                host.Enter("searchEditText");
                host.WaitFor(() => false, 2000);
                output.WriteLine(host.Screen());
            }
        }
    }
}
