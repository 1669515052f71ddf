using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using Android.Widget;
using CrossCarrier.Droid;
using Newtonsoft.Json.Linq;
using Xunit;
using static CrossCarrier.Localizations.Localization;

namespace Health4Me.Tests
{
    // Claim submission as an E&I member (tests/data/eni: feature SubmitMedicalClaim) reaches it: the dashboard's
    // "Submit a Claim" card -> take a photo with the device's camera (ClaimPictureActivity) -> review the photo -> the
    // patient, date of service and provider -> review -> submit, which posts the claim with its photo to claims/neweniclaim.
    // As a global member (tests/data/claims-global): Claims -> "Submit New Claim" -> the form (currencies, countries and
    // types of service from the gateway), typed in for a family member, refused without photos -> "Add Photos": one from
    // the device's gallery, one from its camera app -> submit, which posts the claim with both photos zipped to claims/newclaim.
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
                Assert.Null(host.Find("Camera Unavailable"));
                host.Tap("button_capture");
                Assert.True(host.WaitFor(() => host.Top is EnIRetakePhotoActivity), host.Screen());

                host.Tap("countinue");
                Assert.True(host.WaitFor(() => host.Top is EnIEnterClaimDetailsActivity), host.Screen());
                Assert.Equal("Avery Quinn", ((TextView)host.Find("symptomName")).Text);
                host.Tap("dateOfServiceEditText");
                Assert.True(host.SetPicker(DateTime.Today.AddDays(2).ToString("yyyy-MM-dd")), host.Screen());
                host.Press("OK");
                host.Type("providerFacilityEditText", "Northfield Family Clinic");
                Assert.NotNull(host.Find("The date of service can't be after today."));   // a date of service after today is refused
                Assert.False(host.Tap("ctnBtn"));
                host.Tap("dateOfServiceEditText");
                host.SetPicker("2026-11-02");
                host.Press("OK");
                Assert.Null(host.Find("The date of service can't be after today."));
                Assert.True(host.Tap("ctnBtn"));
                Assert.True(host.WaitFor(() => host.Find("submitBtn") != null), host.Screen());
                Assert.Null(host.Find("ctnBtn"));   // the review alone, not beside the details form
                Assert.Equal("Northfield Family Clinic", ((TextView)host.Find("providerTextView")).Text);
                Assert.Equal("11/02/2026", ((TextView)host.Find("dateOfService")).Text);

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
    

        [Fact]
        public void GlobalMemberSubmitsANewClaimWithAGalleryAndACameraPhoto()
        {
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("claims-global")))
            {
                var host = session.Host;
                host.Press("Don't Allow");
                Assert.True(host.WaitFor(() => host.Find("viewAllClaimsButton") != null), host.Screen());
                host.Tap("viewAllClaimsButton");
                Assert.True(host.WaitFor(() => host.Find("Submit New Claim") != null), host.Screen());
                host.Tap("Submit New Claim");
                Assert.True(host.WaitFor(() => host.Top is ClaimsSubmitNewActivity && !host.Screen().Contains("-- dialog")), host.Screen());

                // the form typed in without a photo of the bill: the submission stops at its last check, the photos
                Assert.True(host.Type("patientNameSpinner", "Jordan Quinn"), host.Screen());
                host.Type("claims_nickName", "Paris visit");
                host.Type("bilingCurrencyEditTxt", "Euro");
                host.Type("claim_Amount", "120.50");
                host.Tap("dateOfServiceEditTxt");
                Assert.True(host.Press("OK"));
                Assert.True(host.Type("typeofserviceSpinner", "Doctor Visit"), host.Screen());
                host.Type("diagnosisEditText", "Sprained ankle");
                host.Type("servicesEditText", "Examination");
                host.Type("healthcareEditTxt", "Clinique Du Parc");
                host.Type("providerCountryEditTxt", "France");
                host.Type("providerCityEditText", "Paris");
                host.Tap("submit");
                string Error(string id) => ((TextView)host.Find(id)).Error;
                Assert.Equal(SharedLocalization.GetString("Claims_Photo"), Error("addPhotos"));
                foreach (var field in new[] { "claims_nickName", "bilingCurrencyEditTxt", "claim_Amount", "dateOfServiceEditTxt", "diagnosisEditText",
                                              "servicesEditText", "healthcareEditTxt", "providerCountryEditTxt", "providerCityEditText" })
                    Assert.Null(Error(field));
                Assert.Equal("Jordan Quinn", ((TextView)host.Find("symptomName")).Text);

                host.Tap("addPhotos");
                Assert.True(host.WaitFor(() => host.Top is ClaimsSubmitAddPhotosGlobalActivity), host.Screen());
                host.Tap("firstImageLinearLayout");
                host.Tap("Photo Gallery");
                Assert.True(host.WaitFor(() => host.Find("firstImageCheckboxImageView") != null), host.Screen());
                host.Tap("secondImageLinearLayout");
                host.Tap("takePictureTextView");
                Assert.True(host.WaitFor(() => host.Find("secondImageCheckboxImageView") != null), host.Screen());
                host.Tap("addPhotosButton");
                Assert.True(host.WaitFor(() => host.Top is ClaimsSubmitNewActivity), host.Screen());
                host.Tap("submit");
                Assert.True(host.WaitFor(() => host.Screen().Contains("-- dialog: Success")), host.Screen());

                using (var http = new HttpClient())
                {
                    var claim = JObject.Parse(http.GetStringAsync("https://gateway.carrier.example/app/xcm-api-gateway/v1/claims/newclaim").Result);
                    Assert.Equal(new[] { "Jordan Quinn", "EUR", "120.50", "Doctor Visit", "France" },
                        new[] { (string)claim["patientName"], (string)claim["currencyBilled"], (string)claim["totalBilledAmount"], (string)claim["typeOfService"]["typeOfServiceName"], (string)claim["providerCountry"] });
                    using (var zip = new ZipArchive(new MemoryStream(Convert.FromBase64String((string)claim["image"]))))
                        Assert.Equal(new[] { 0xFF, 0xFF }, zip.Entries.Select(e => { using (var s = e.Open()) return s.ReadByte(); }).ToArray());
                }
                Assert.Empty(host.Crashes);
            }
        }
    }
}
