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
                host.WaitFor(() => false, 2000);
                output.WriteLine(host.Screen().Substring(0, 300));
                output.WriteLine("tap search: " + host.Tap("tab_title"));
                var tabs = host.OnUi(() => ((Android.Support.Design.Widget.TabLayout)host.Find("my_care_tablayout")));
                host.Run(() => tabs.GetTabAt(1).Select());
                host.WaitFor(() => false, 2000);
                output.WriteLine(host.Screen());
                host.Tap("search_card");
                host.WaitFor(() => false, 3000);
                output.WriteLine(host.Screen());
            }
        }
    }
}
