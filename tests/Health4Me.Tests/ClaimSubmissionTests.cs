using System;
using System.Net.Http;
using Android.Widget;
using CrossCarrier.Droid;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Health4Me.Tests
{
    // Claim submission as an E&I member (tests/data/eni: feature SubmitMedicalClaim) reaches it: the dashboard's
    // "Submit a Claim" card -> take a photo with the device's camera (ClaimPictureActivity) -> review the photo -> the
    // patient, date of service and provider -> review -> submit, which posts the claim with its photo to claims/neweniclaim.
    [Collection("App")]
    public class ClaimSubmissionTests
    {
        [Fact]
        public void EnIMemberPhotographsAndSubmitsAClaim()
        {
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("eni")))
            {
                var host = session.Host;
                host.Press("Don't Allow");
                Assert.True(host.WaitFor(() => host.Find("endiDashboardSubmitClaim") != null), host.Screen());
                host.Tap("endiDashboardSubmitClaim");
                Assert.True(host.WaitFor(() => host.Top is EnISubmitClaimActivity), host.Screen());

                host.Tap("takePhotoBtn");
                Assert.True(host.WaitFor(() => host.Top is ClaimPictureActivity), host.Screen());
                Assert.Null(host.Find("Unable To Open Camera Title"));
                host.Tap("button_capture");
                Assert.True(host.WaitFor(() => host.Top is EnIRetakePhotoActivity), host.Screen());

                host.Tap("countinue");
                Assert.True(host.WaitFor(() => host.Top is EnIEnterClaimDetailsActivity), host.Screen());
                Assert.Equal("Avery Quinn", ((TextView)host.Find("symptomName")).Text);
                host.Tap("dateOfServiceEditText");
                host.Press("OK");
                host.Type("providerFacilityEditText", "Northfield Family Clinic");
                host.Tap("ctnBtn");
                Assert.True(host.WaitFor(() => host.Find("submitBtn") != null), host.Screen());
                Assert.Equal("Northfield Family Clinic", ((TextView)host.Find("providerTextView")).Text);
                Assert.Equal(DateTime.Now.ToString("MM/dd/yyyy"), ((TextView)host.Find("dateOfService")).Text);

                host.Tap("submitBtn");
                Assert.True(host.WaitFor(() => host.Screen().Contains("-- dialog: Thank You")), host.Screen());
                using (var http = new HttpClient())
                {
                    var claim = JObject.Parse(http.GetStringAsync("https://gateway.carrier.example/app/xcm-api-gateway/v1/claims/neweniclaim").Result);
                    Assert.Equal("Avery Quinn", (string)claim["PatientName"]);
                    Assert.Equal("Northfield Family Clinic", (string)claim["ProviderName"]);
                    var photo = Convert.FromBase64String((string)claim["Image"]);
                    Assert.Equal(new byte[] { 0xFF, 0xD8 }, new[] { photo[0], photo[1] });
                }
                host.Press("OK");
                Assert.True(host.WaitFor(() => host.Top is MainActivity), host.Screen());
                Assert.Empty(host.Crashes);
            }
        }
    }
}
