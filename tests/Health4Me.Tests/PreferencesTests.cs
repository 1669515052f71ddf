using System.Linq;
using Android.Widget;
using CrossCarrier.Droid;
using Health4Me.Host;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Health4Me.Tests
{
    // Settings' preferences of a member with managed preferences (tests/data/features, preferences/managedpreference):
    // a paperless choice and the offers and programs switch are sent as changes of the member's preferences (PUT preferences,
    // answered by preferences.put.json) and thanked for; contact information refuses an empty email and puts the old one back.
    [Collection("App")]
    public class PreferencesTests
    {
        static string Dialog(AndroidHost host) => host.OnUi(() => { var d = Android.App.Dialog.Showing.LastOrDefault(); return d == null ? null : d.HostTitle + ": " + d.HostMessage; });

        [Fact]
        public void PaperlessChoiceAndOffersSwitchAreSentAndThankedFor()
        {
            using (var session = SettingsTests.OpenSettings("features"))
            {
                var host = session.Host;
                host.Tap("Communication Preferences");
                Assert.True(host.WaitFor(() => host.Find("Claims And Billing") != null), host.Screen());
                host.Tap("Claims And Billing");
                Assert.True(host.WaitFor(() => host.Top is CommunicationPrefsActivity && host.Text("paperLessLabel") == "Mail"), host.Screen());
                host.Tap("prefferedContactLayout");
                host.Tap("Paperless");
                Assert.Equal("avery.quinn@example.com", host.Text("userEmailLabel"));
                host.Tap("saveBtn");
                Assert.True(host.WaitFor(() => Dialog(host) == "Thank You: Your information was updated."), host.Screen());
                var sent = JObject.Parse(SentRequests.To("PUT", "v1/preferences").Single().body);
                Assert.Equal(("PM", "EM"), ((string)sent["oldItem"]["communicationTypeCode"]["code"], (string)sent["newItem"]["communicationTypeCode"]["code"]));   // mail -> e-mail
                host.Press("OK");
                Assert.True(host.WaitFor(() => host.Top is CommunicationPreferencesActivity), host.Screen());

                Assert.True(host.WaitFor(() => host.Find("communication_offersandPrograms") != null), host.Screen());
                host.Tap("communication_offersandPrograms");
                Assert.True(host.WaitFor(() => host.Top is OffersandProgramsActivity && ((Switch)host.Find("communication_OffersProgramsAlert"))?.Checked == true), host.Screen());
                host.Tap("communication_OffersProgramsAlert");
                host.Tap("offersPrograms_saveBtn");
                Assert.True(host.WaitFor(() => Dialog(host) == "Thank You: Your information was updated."), host.Screen());
                sent = JObject.Parse(SentRequests.To("PUT", "v1/preferences").Last().body);
                Assert.Equal(("Y", "N"), ((string)sent["oldItem"]["activeStatusIndicator"], (string)sent["newItem"]["activeStatusIndicator"]));   // switched off
                host.Press("OK");
                Assert.True(host.WaitFor(() => host.Top is CommunicationPreferencesActivity && host.Find("communication_offersandPrograms") != null), host.Screen());
                host.Tap("communication_offersandPrograms");   // saved as it stands: the switch's own state is sent
                Assert.True(host.WaitFor(() => host.Top is OffersandProgramsActivity && host.Find("offersPrograms_saveBtn") != null), host.Screen());
                var on = ((Switch)host.Find("communication_OffersProgramsAlert")).Checked;
                host.Tap("offersPrograms_saveBtn");
                Assert.True(host.WaitFor(() => SentRequests.To("PUT", "v1/preferences").Count() == 3), host.Screen());
                Assert.Equal(on ? "Y" : "N", (string)JObject.Parse(SentRequests.To("PUT", "v1/preferences").Last().body)["newItem"]["activeStatusIndicator"]);
                Assert.Empty(host.Crashes);
            }
        }

        [Fact]
        public void ContactInformationRefusesAnEmptyEmailAndKeepsTheOldOne()
        {
            using (var session = SettingsTests.OpenSettings("features"))
            {
                var host = session.Host;
                host.Tap("Contact Information");
                Assert.True(host.WaitFor(() => host.Top is ContactInfoActivity && host.Text("Contact_Info_Email_Value") == "avery.quinn@example.com"), host.Screen());
                Assert.Equal("Home Phone", host.OnUi(() => ((Spinner)host.Find("Contact_Info_Primary_Contact_Value")).SelectedItem?.ToString()));

                host.Type("Contact_Info_Email_Value", "");
                Assert.True(host.Find("ContactInfoSaveButton").Enabled);
                host.Tap("ContactInfoSaveButton");
                Assert.True(host.WaitFor(() => Dialog(host) == "Information: An email address is required."), host.Screen());
                host.Press("OK");
                Assert.Equal("avery.quinn@example.com", host.Text("Contact_Info_Email_Value"));
                Assert.IsType<ContactInfoActivity>(host.Top);
                Assert.Empty(host.Crashes);
            }
        }
    }
}
