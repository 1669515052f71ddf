using System;
using System.Net.Http;
using System.Text;
using Android.Views;
using Android.Widget;
using CrossCarrier.Droid;
using Xunit;
using Xunit.Abstractions;
using static CrossCarrier.Localizations.Localization;

namespace Health4Me.Tests
{
    [Collection("App")]
    public class PharmacyTests
    {
        readonly ITestOutputHelper output;
        public PharmacyTests(ITestOutputHelper output) { this.output = output; }

        [Fact]
        public void Rules()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                host.Press("Don't Allow");
                Assert.True(host.WaitFor(() => ((TextView)host.Find("rowPrescriptionOne"))?.Visibility == ViewStates.Visible), host.Screen());
                using (var gateway = new HttpClient())
                    gateway.PutAsync("https://gateway.carrier.example/app/xcm-api-gateway/v1/medicinecabinet/balancedue",
                        new StringContent("{\"balanceDue\":\"25.00\",\"patientId\":\"PAY-1\"}", Encoding.UTF8, "application/json")).Result.EnsureSuccessStatusCode();
                host.Tap(SharedLocalization.GetString("Dashboard_ViewMyMedicineCabinet"));
                host.WaitFor(() => false, 2000);
                host.Tap("Refill");
                output.WriteLine(host.Screen());
                host.Back();
                output.WriteLine(host.Screen());
                using (var gateway = new HttpClient())
                    gateway.DeleteAsync("https://gateway.carrier.example/app/xcm-api-gateway/v1/medicinecabinet/prescriptions").Result.EnsureSuccessStatusCode();
                host.Back();
                output.WriteLine(host.Screen());
                host.Tap(SharedLocalization.GetString("Dashboard_ViewMyMedicineCabinet"));
                host.WaitFor(() => false, 2000);
                output.WriteLine(host.Screen());
            }
        }
    }
}
