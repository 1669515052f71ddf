using System.Linq;
using System.Net.Http;
using Android.App;
using Android.Widget;
using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    // Change PCP (C&S member, tests/data/cands): the dashboard's PCP card shows the member's PCP and opens the change form;
    // its call time starts at the first choice, and a valid number asks member services to call back.
    [Collection("App")]
    public class ChangePcpTests
    {
        [Fact]
        public void PcpCardOpensChangePcpAndAsksForACallBack()
        {
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("cands")))
            {
                var host = session.Host;
                host.Press("Don't Allow");
                Assert.True(host.WaitFor(() => host.Find("Maria Delgado") != null), host.Screen());

                Assert.True(host.Tap("pcpChangeText"));
                Assert.True(host.WaitFor(() => host.Top is ChangePCPActivity), host.Screen());
                Assert.Equal("Morning", host.OnUi(() => ((Spinner)host.Find("spinner")).SelectedItem?.ToString()));

                host.Type("phoneNumberEditText", "6125550188");   // formatted as it is typed
                host.Tap("callBackBtn");
                Assert.True(host.WaitFor(() => Dialog.Showing.Any(d => d.HostTitle == "Thank You")), host.Screen());
                using (var http = new HttpClient())
                {
                    var asked = http.GetStringAsync("https://gateway.carrier.example/app/xcm-api-gateway/v1/member/pcp/notifymemberservices").Result;
                    Assert.Contains("612 - 555 - 0188", asked);
                    Assert.Contains("Morning", asked);
                }
            }
        }
    }
}
