using Android.Widget;
using CrossCarrier.Droid;
using Xunit;
using static CrossCarrier.Localizations.Localization;

namespace Health4Me.Tests
{
    // A global member's new claim (tests/data/claims-global: currencies, countries and types of service from the gateway):
    // Claims -> Submit New Claim, the form typed in as the member would but with no photo of the bill: the submission stops
    // at its last check, the photos.
    [Collection("App")]
    public class GlobalClaimFormTests
    {
        [Fact]
        public void GlobalMembersClaimFormIsTypedInAndAsksForThePhotosLast()
        {
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("claims-global")))
            {
                var host = session.Host;
                host.Press("Don't Allow");
                Assert.True(host.WaitFor(() => host.Find("viewAllClaimsButton") != null), host.Screen());
                host.Tap("viewAllClaimsButton");
                Assert.True(host.WaitFor(() => host.Top is ClaimsSummaryActivity && host.Find("Submit New Claim") != null), host.Screen());
                host.Tap("Submit New Claim");
                Assert.True(host.WaitFor(() => host.Top is ClaimsSubmitNewActivity && host.Find("claims_nickName") != null), host.Screen());

                Assert.True(host.Type("patientNameSpinner", "Jordan Quinn"));
                host.Type("claims_nickName", "Paris visit");
                host.Type("bilingCurrencyEditTxt", "Euro");
                host.Type("claim_Amount", "120.00");
                host.Tap("dateOfServiceEditTxt");
                Assert.True(host.Press("OK"));
                Assert.True(host.Type("typeofserviceSpinner", "Doctor Visit"));
                host.Type("diagnosisEditText", "Sprained ankle");
                host.Type("servicesEditText", "X-ray and brace");
                host.Type("healthcareEditTxt", "Clinique Du Parc");
                host.Type("providerCountryEditTxt", "France");
                host.Type("providerCityEditText", "Paris");
                host.Tap("submit");

                string Error(string id) => ((TextView)host.Find(id)).Error;
                Assert.Equal(SharedLocalization.GetString("Claims_Photo"), Error("addPhotos"));
                foreach (var field in new[] { "claims_nickName", "bilingCurrencyEditTxt", "claim_Amount", "dateOfServiceEditTxt", "diagnosisEditText",
                                              "servicesEditText", "healthcareEditTxt", "providerCountryEditTxt", "providerCityEditText" })
                    Assert.Null(Error(field));
                Assert.Equal("Paris visit", ((TextView)host.Find("claims_nickName")).Text);
                Assert.Equal("Jordan Quinn", ((TextView)host.Find("symptomName")).Text);
                Assert.Empty(host.Crashes);
            }
        }
    }
}
