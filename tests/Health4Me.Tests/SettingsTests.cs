using System.Linq;
using Android.App;
using Android.Content;
using Android.Webkit;
using Android.Widget;
using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    // Settings: the main menu's Settings item opens the settings screen; the member turns notifications on,
    // the app registers the device with the gateway (tests/data/member/.../pushnotification/registerdevice.json) and keeps the choice.
    // HealthSafe ID asks before leaving the app and hands the HSID settings page to the browser; Logout goes back to the login screen.
    [Collection("App")]
    public class SettingsTests
    {
        // Signed in as the member of that data folder, Settings open from the main menu.
        internal static MemberSession OpenSettings(string member = "member")
        {
            var session = MemberSession.SignIn(MemberSession.DataFolder(member));
            session.Host.Press("Don't Allow");
            Assert.True(session.Host.Tap("Settings"));
            Assert.True(session.Host.WaitFor(() => session.Host.Top is SettingsActivity), session.Host.Screen());
            return session;
        }

        [Fact]
        public void SettingsOpenFromTheMenuAndKeepNotificationsTurnedOn()
        {
            using (var session = OpenSettings())
            {
                var host = session.Host;
                Assert.Equal("Enable Notifications", ((TextView)host.Find("settingspageEnableNotifLabel")).Text);
                var notifications = (Switch)host.Find("pushNotificationSwitch");
                Assert.False(notifications.Checked);

                host.Tap("pushNotificationSwitch");
                Assert.True(host.WaitFor(() => !host.Screen().Contains("Syncing")), host.Screen());
                Assert.DoesNotContain("Couldn't update preference", host.Screen());
                Assert.True(notifications.Checked);

                host.Back();
                Assert.True(host.WaitFor(() => host.Top is MainActivity), host.Screen());
                host.Tap("Settings");
                Assert.True(host.WaitFor(() => host.Top is SettingsActivity), host.Screen());
                Assert.True(((Switch)host.Find("pushNotificationSwitch")).Checked);
            }
        }

        [Fact]
        public void HealthSafeIdSettingsAskBeforeHandingThePageToTheBrowser()
        {
            using (var session = OpenSettings())
            {
                var host = session.Host;

                host.Tap("HealthSafe ID");
                Assert.Contains("you are leaving Health4Me and accessing HealthSafe ID settings in a web browser", host.Screen());
                host.Press("Cancel");
                Assert.Empty(ActivityThread.ExternalIntents);

                host.Tap("HealthSafe ID");
                host.Press("Continue");
                var browser = ActivityThread.ExternalIntents.Single();
                Assert.Equal(Intent.ActionView, browser.Action);
                Assert.Equal("https://identity.example/tb/secure/home.jsf?relyingAppAlias=RenmeFen&HTTP_SITEURL=health4me://user.memberportal.example", browser.Data.ToString());
                Assert.IsType<SettingsActivity>(host.Top);
            }
        }

        [Fact]
        public void LogoutFromSettingsReturnsToTheLoginScreen()
        {
            using (var session = OpenSettings())
            {
                var host = session.Host;

                host.Tap("Logout");
                Assert.True(host.WaitFor(() => host.Top is LoginActivity), host.Screen());
                Assert.NotNull(host.Find("signInButton"));
                Assert.Empty(host.Crashes);
            }
        }

        // About: Privacy Policy and Terms of Use open the policies screen on the plan's page for a domestic member.
        [Fact]
        public void PrivacyPolicyAndTermsOfUseOpenTheirPages()
        {
            using (var session = OpenSettings())
            {
                var host = session.Host;

                host.Tap("termsofUseBtn");
                Assert.True(host.WaitFor(() => host.Top is PoliciesWebviewActivity && host.Find("privacy_webview") != null), host.Screen());
                Assert.Equal("Terms Of Use", ((TextView)host.Find("title")).Text);
                Assert.EndsWith("/hub/GooLicenseDomestic?HTTP_LANGUAGE=EN", ((WebView)host.Find("privacy_webview")).Url);

                host.Back();
                Assert.True(host.WaitFor(() => host.Top is SettingsActivity), host.Screen());
                host.Tap("privacyPolicyBtn");
                Assert.True(host.WaitFor(() => host.Top is PoliciesWebviewActivity && host.Find("privacy_webview") != null), host.Screen());
                Assert.Equal("Privacy Policy", ((TextView)host.Find("title")).Text);
                Assert.EndsWith("/hub/PrivacyDomestic?HTTP_LANGUAGE=EN", ((WebView)host.Find("privacy_webview")).Url);
                Assert.Empty(host.Crashes);
            }
        }

        // View Help: the instructional pictures of a standard member, one a step, the last step's button says Done.
        [Fact]
        public void ViewHelpStepsThroughTheInstructionalPictures()
        {
            using (var session = OpenSettings())
            {
                var host = session.Host;
                host.Tap("helpBtn");
                Assert.True(host.WaitFor(() => host.Top is InstructionalActivity), host.Screen());

                int Picture() => ((ImageView)host.Find("help_screen_image_view")).ImageResource;
                Assert.Equal(Resource.Drawable.android_common_dashboard, Picture());
                host.Tap("next_button");
                Assert.Equal(Resource.Drawable.android_common_idcard, Picture());
                host.Tap("next_button");
                Assert.Equal(Resource.Drawable.android_common_medicine_cabinet, Picture());
                host.Tap("next_button");
                Assert.Equal(Resource.Drawable.android_common_search, Picture());
                Assert.Equal("Done", ((Button)host.Find("next_button")).Text);
                Assert.Null(host.Find("skip_button"));
                Assert.Empty(host.Crashes);
            }
        }

        // Contact Information (ManagedPreferenceEnabled): the member's managed preference contacts; a changed e-mail is sent
        // (PUT preferences/contactinfo: a reply document with statusCode OK) and thanked for.
        [Fact]
        public void AChangedEmailAddressIsSaved()
        {
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("notifications")))
            {
                var host = session.Host;
                host.Press("Don't Allow");
                host.Tap("Settings");
                Assert.True(host.WaitFor(() => host.Find("settingspageContactInfoLabel") != null), host.Screen());
                host.Tap("settingspageContactInfoLabel");
                Assert.True(host.WaitFor(() => ((TextView)host.Find("Contact_Info_Email_Value"))?.Text == "avery.quinn@example.com"), host.Screen());
                Assert.Equal("(612)-555-0199", ((TextView)host.Find("Contact_Info_Mobile_Phone_Value")).Text);
                var save = (Button)host.Find("ContactInfoSaveButton");
                Assert.False(save.Enabled);

                host.Type("Contact_Info_Email_Value", "avery.q@example.com");
                Assert.True(save.Enabled);
                host.Tap("ContactInfoSaveButton");
                Assert.True(host.WaitFor(() => Dialog.Showing.Any(d => d.HostMessage == CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Settings_InformationUpdate"))), host.Screen());
                Assert.Contains("\"electronicAddress\":\"avery.q@example.com\"", SentRequests.To("PUT", "preferences/contactinfo").Single().body);
                Assert.Empty(host.Crashes);
            }
        }
    }
}
