using System;
using System.Linq;
using Android.Widget;
using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    [Collection("App")]
    public class IdCardTests
    {
        static string Dump(Health4Me.Host.AndroidHost host, string step) =>
            "\n===== " + step + "\n" + string.Join("\n", host.Screen().Split('\n').Where(l => !System.Text.RegularExpressions.Regex.IsMatch(l, "^    FrameLayout #[A-Za-z_]*\\s*$")));

        [Fact]
        public void Scratch()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                var s = "";
                host.Press("Don't Allow");
                host.Tap("idcardImageButton");
                host.WaitFor(() => false, 3000);
                s += Dump(host, "idcards");
                host.Press("No"); host.WaitFor(() => false, 1000);
                s += Dump(host, "after no");
                host.Tap("idCardFaxButton"); host.WaitFor(() => false, 2000);
                s += Dump(host, "fax");
                host.Back(); host.WaitFor(() => false, 1000);
                host.Tap("idCardEmailButton"); host.WaitFor(() => false, 1000);
                s += Dump(host, "email");
                host.Back(); host.WaitFor(() => false, 1000);
                host.Tap("id_card_need_help"); host.WaitFor(() => false, 1000);
                s += Dump(host, "need help");
                host.Back(); host.WaitFor(() => false, 1000);
                var vp = (Android.Support.V4.View.ViewPager)host.Find("card_viewpager");
                s += "\nVP children " + vp.ChildCount;
                host.Run(() => ((Android.Views.View)vp.GetChildAt(0)).PerformClick()); host.WaitFor(() => false, 1000);
                s += Dump(host, "full view");
                s += "\n" + string.Join("\n", CrossCarrier.Services.ServicesAnalytics.Instance.ReportedServices.Select(r => r.ServiceUrl + " " + r.HttpResponseCode))
                  + "\n" + string.Join("\n", host.Crashes.Select(c => c.ToString()));
                System.IO.File.WriteAllText("/tmp/t2/screen.txt", s);
            }
        }
    }
}
