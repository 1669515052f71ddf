using Android.Webkit;
using Android.Widget;
using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    // Settings' About and help: the policies and terms pages, and View Help's instructional pictures.
    [Collection("App")]
    public class PoliciesAndHelpTests
    {
        // Signed in, the menu's Settings screen.
        static MemberSession OpenSettings()
        {
            var session = MemberSession.SignIn();
            session.Host.Press("Don't Allow");
            session.Host.Tap("Settings");
            Assert.True(session.Host.WaitFor(() => session.Host.Top is SettingsActivity), session.Host.Screen());
            return session;
        }

        // About: Privacy Policy and Terms of Use open the policies screen on the plan's page for a domestic member.
        [Fact]
        public void PrivacyPolicyAndTermsOfUseOpenTheirPages()
        {
            using (var session = OpenSettings())
            {
                var host = session.Host;
                void Opens(string button, string title, string page)
                {
                    Assert.True(host.WaitFor(() => host.Top is SettingsActivity), host.Screen());
                    host.Tap(button);
                    Assert.True(host.WaitFor(() => host.Top is PoliciesWebviewActivity && host.Find("privacy_webview") != null), host.Screen());
                    Assert.Equal(title, ((TextView)host.Find("title")).Text);
                    Assert.EndsWith(page, ((WebView)host.Find("privacy_webview")).Url);
                }
                Opens("termsofUseBtn", "Terms Of Use", "/hub/GooLicenseDomestic?HTTP_LANGUAGE=EN");
                host.Back();
                Opens("privacyPolicyBtn", "Privacy Policy", "/hub/PrivacyDomestic?HTTP_LANGUAGE=EN");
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
    }
}
