using System;
using System.IO;
using System.Linq;
using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    // A global member's travel help from the dashboard (tests/data/global): Alerts with the unread count (global/alerts/
    // unreadalertscount) opens the global site's alerts; the emergency contact opens the local authorities near the device
    // (ANDROID_MOCK_LOCATION); Global Contact Us dials; Destination Intelligence opens the site's report page, whose script
    // hands the chosen country to the app (js Android.show...) -> Download Report lists the country's topics (topics/BR) ->
    // the chosen ones are downloaded as the country's report (downloadReport.post.pdf); the accessibility and language
    // assistance links and the Search tab's Understand Care Options open their pages.
    [Collection("App")]
    public class GlobalTravelTests
    {
        [Fact]
        public void DashboardOpensAlertsEmergencyContactAndTheDestinationReportDownload()
        {
            // the report is named for the day it is saved (the day this test starts, or the next one past midnight)
            var downloads = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).AbsolutePath;
            Func<int, string> report = day => Path.Combine(downloads, "Brazil_medical_" + DateTime.Today.AddDays(day).ToString("yyyyMMdd") + ".pdf");
            foreach (var day in new[] { 0, 1 }) if (File.Exists(report(day))) File.Delete(report(day));
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("global")))
            {
                var host = session.Host;
                host.Press("Don't Allow");
                Func<string> page = () => host.OnUi(() => host.Page?.Url);
                Action<string, string> opens = (button, address) =>
                {
                    Assert.True(host.Tap(button), host.Screen());
                    Assert.True(host.WaitFor(() => page() == address), host.Screen());
                    host.Back();
                    Assert.True(host.WaitFor(() => host.Top is MainActivity), host.Screen());
                };

                Assert.True(host.WaitFor(() => host.Find("Alerts (3)") != null), host.Screen());
                opens("Alerts (3)", "https://globalme.globalcare.example/alerts");
                opens("Global Emergency Contact", "https://globalme.globalcare.example/emergency/localauthorities?latitude=44.9778&longitude=-93.265");
                opens("Accessibility", "https://www.healthplan.example/legal/accessibility");
                opens("Language Assistance", "https://www.healthplan.example/legal/nondiscrimination-and-language-assistance-notices");
                host.Tap("Global Contact Us");
                host.Press("Call");
                Assert.Equal("tel:+15555550123", Android.App.ActivityThread.ExternalIntents.Last().Data.ToString());

                host.Tap("Destination Intelligence");
                Assert.True(host.WaitFor(() => page() == "https://globalme.globalcare.example/intel/medical"), host.Screen());
                Assert.Null(host.Find("Download Report"));
                host.CallJavascriptInterface("Android.showShowDownload", "true");
                host.CallJavascriptInterface("Android.showCountryName", "Brazil");
                host.CallJavascriptInterface("Android.showCountryId", "BR");
                host.CallJavascriptInterface("Android.showClientId", "CL-2207");
                host.CallJavascriptInterface("Android.showIntelType", "medical");
                Assert.Equal("Brazil", host.Text("country_textView"));
                host.Tap("Download Report");
                Assert.True(host.WaitFor(() => host.Find("Food and Water Safety") != null), host.Screen());
                host.Tap("Vaccinations");
                host.Tap("Hospitals and Clinics");
                host.Tap("DownloadIntelligenceReportButton");
                Assert.True(host.WaitFor(() => File.Exists(report(0)) || File.Exists(report(1))), host.Screen());
                Assert.StartsWith("%PDF-", File.ReadAllText(File.Exists(report(0)) ? report(0) : report(1)));
                Assert.Matches(@"-- notification: Brazil_medical_\d{8}: Download complete", host.Screen());
                host.Back();
                host.Back();

                host.Tap("Search");
                opens("Understand Care Options", "http://www.memberplan.example/ia/medicaid/health-link/UnderstandCareOptions.html");
                Assert.Empty(host.Crashes);
            }
        }

        // With the device's location off, the emergency contact asks to turn it on (Play services' dialog); declined, the
        // local authorities page opens without the device's coordinates; OK turns it on and the page opens at the device's
        // place, its Loading gone.
        [Fact]
        public void WithoutTheDevicesLocationTheEmergencyPageOpensWithoutCoordinates()
        {
            var location = System.Environment.GetEnvironmentVariable("ANDROID_LOCATION");
            System.Environment.SetEnvironmentVariable("ANDROID_LOCATION", "off");
            try
            {
                using (var session = MemberSession.SignIn(MemberSession.DataFolder("global")))
                {
                    var host = session.Host;
                    host.Press("Don't Allow");
                    host.Tap("Global Emergency Contact");
                    Assert.True(host.WaitFor(() => Android.App.Dialog.Showing.Any(d => d.HostMessage != null && d.HostMessage.StartsWith("For a better experience, turn on device location"))), host.Screen());
                    Assert.Null(host.OnUi(() => host.Page.Url));
                    host.Press("No thanks");
                    Assert.True(host.WaitFor(() => host.OnUi(() => host.Page.Url) == "https://globalme.globalcare.example/emergency/localauthorities"), host.Screen());
                    host.Back();
                    host.Tap("Global Emergency Contact");
                    Assert.True(host.Press("OK"), host.Screen());
                    Assert.True(host.WaitFor(() => host.OnUi(() => host.Page.Url) == "https://globalme.globalcare.example/emergency/localauthorities?latitude=44.9778&longitude=-93.265" && !Android.App.Dialog.Showing.Any(), 15000), host.Screen());
                    Assert.Empty(host.Crashes);
                }
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("ANDROID_LOCATION", location);
            }
        }
    }
}
