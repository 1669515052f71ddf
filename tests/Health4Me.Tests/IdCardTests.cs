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
        [Fact]
        public void Scratch()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                host.Press("Don't Allow");
                host.Tap("idcardImageButton");
                host.WaitFor(() => false, 4000); host.Press("No"); host.WaitFor(() => false, 1000);
                var s = host.Screen() + "\n" + string.Join("\n", CrossCarrier.Services.ServicesAnalytics.Instance.ReportedServices.Select(r => r.ServiceUrl + " " + r.HttpResponseCode))
                  + "\n" + string.Join("\n", host.Crashes.Select(c => c.ToString()));
                System.IO.File.WriteAllText("/tmp/t2/screen.txt", s);
            }
        }
    }
}
