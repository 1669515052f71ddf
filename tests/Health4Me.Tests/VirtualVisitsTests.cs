using System.Linq;
using Android.App;
using Android.Content;
using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    // Virtual visits, a Search tab feature of the member's configuration (tests/data/features): the Amwell and Doctor on
    // Demand pages, each handing the store page of its own app to the device.
    [Collection("App")]
    public class VirtualVisitsTests
    {
        [Fact]
        public void AmwellAndDoctorOnDemandPagesHandOnTheirStorePages()
        {
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("features")))
            {
                var host = session.Host;
                host.Press("Don't Allow");
                host.Tap("Search");
                Assert.True(host.WaitFor(() => host.Find("Virtual Visits") != null), host.Screen());
                host.Tap("Virtual Visits");
                Assert.True(host.WaitFor(() => host.Top is VirtualVisitsActivity && host.Find("btn_Amwell") != null), host.Screen());

                host.Tap("btn_Amwell");
                Assert.Equal("Click here to see if AmWell virtual visits are covered by your plan.", host.Text("ondemandText"));
                Assert.True(host.Tap("ondemandText") && ActivityThread.ExternalIntents.Last().Data.ToString() == "http://info.americanwell.com/where-can-i-see-a-doctor-online");   // its click-here link
                host.Tap("amwellBtn");
                var store = ActivityThread.ExternalIntents.Last();
                Assert.Equal(Intent.ActionView, store.Action);
                Assert.Equal("https://play.google.com/store/apps/details?id=com.americanwell.android.member.amwell&hl=en", store.Data.ToString());

                host.Tap("up");
                host.Tap("btn_DoctorOnDemand");
                Assert.Equal("Click here to see if Doctor On Demand virtual visits are covered by your plan.", host.Text("ondemandText"));
                host.Tap("doctudeDemandBtn");
                Assert.Equal(3, ActivityThread.ExternalIntents.Count);
                Assert.Equal("https://play.google.com/store/apps/details?id=com.doctorondemand.android.patient&hl=en", ActivityThread.ExternalIntents.Last().Data.ToString());

                host.Tap("up");
                host.Back();
                Assert.True(host.WaitFor(() => host.Top is MainActivity), host.Screen());
                Assert.Empty(host.Crashes);
            }
        }
    }
}
