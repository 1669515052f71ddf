using System.Linq;
using Android.Views;
using Android.Widget;
using CrossCarrier.Droid.IHR;
using Xunit;

namespace Health4Me.Tests
{
    // Health record (IHR): the dashboard's Health Record card shows the member's two latest events of the gateway's
    // healthrecord/healthinforecord document; "View All Health Records" opens the timeline (newest first), whose filter hides a category.
    [Collection("App")]
    public class HealthRecordTests
    {
        [Fact]
        public void DashboardCardAndTimelineShowTheMembersHealthRecord()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                host.Press("Don't Allow");
                var crashes = host.Crashes.Count;

                Assert.True(host.WaitFor(() => ((TextView)host.Find("event_date_tv"))?.Text == "Influenza Vaccine"), host.Screen());
                Assert.Equal("Sep 22", ((TextView)host.Find("month_tv")).Text);
                Assert.Equal("Immunization", ((TextView)host.Find("desc_tv")).Text);
                Assert.Equal("Annual Physical", ((TextView)host.Find("event_date_tv1")).Text);
                Assert.Equal("Jun 05", ((TextView)host.Find("month_tv1")).Text);

                Assert.True(host.Tap("PTRViewAllButton"));
                Assert.True(host.WaitFor(() => host.Top is HealthRecordInformationActivity && host.Find("Lipid Panel") != null), host.Screen());
                var timeline = host.Screen();
                Assert.True(timeline.IndexOf("Influenza Vaccine") < timeline.IndexOf("Annual Physical") && timeline.IndexOf("Annual Physical") < timeline.IndexOf("Lipid Panel"), timeline);
                Assert.NotNull(host.Find("Mar 18, 2026"));

                // the filter: untick "Lab" and apply (the toolbar's apply button is the menu item's action view)
                Assert.True(host.Tap("Filter"));
                Assert.True(host.WaitFor(() => host.Top is IHRFilterActivity), host.Screen());
                Assert.True(host.Tap("Lab"));
                host.Run(() => ((Menu)host.Top.OptionsMenu).Items.Single().ActionView.PerformClick());
                Assert.True(host.WaitFor(() => host.Top is HealthRecordInformationActivity), host.Screen());
                Assert.Null(host.Find("Lipid Panel"));
                Assert.NotNull(host.Find("Influenza Vaccine"));
                Assert.NotNull(host.Find("Annual Physical"));
                Assert.Equal(crashes, host.Crashes.Count);
            }
        }
    }
}
