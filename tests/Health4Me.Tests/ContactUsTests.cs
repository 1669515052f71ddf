using System.Linq;
using Android.App;
using Android.Content;
using Android.Widget;
using Xunit;

namespace Health4Me.Tests
{
    // Contact us: the Contact tab shows the options of the gateway's contact-us configuration for the member
    // (tests/data/member/.../member/contactus.json): header, call buttons, support numbers.
    [Collection("App")]
    public class ContactUsTests
    {
        [Fact]
        public void ContactTabShowsTheMembersContactOptionsAndDialsMemberServices()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                host.Press("Don't Allow");

                Assert.True(host.Tap("Contact"));
                Assert.True(host.WaitFor(() => ((TextView)host.Find("contactus_title_textview"))?.Text == "We're here to help"), host.Screen());
                Assert.Equal("Questions about your plan, claims or care? Reach us below.", ((TextView)host.Find("contact_us_top_desc_tv")).Text);
                Assert.NotNull(host.Find("Nurse Line"));
                Assert.NotNull(host.Find("Health4Me app support:"));
                Assert.NotNull(host.Find("1-866-555-0177"));
                Assert.NotNull(host.Find("Pharmacy help desk:"));
                Assert.Null(host.Find("errorLayout"));
                Assert.Null(host.Find("ContactUs_LoadingErrorText"));

                Assert.True(host.Tap("Call Member Services"));
                var dial = ActivityThread.ExternalIntents.Last();
                Assert.Equal(Intent.ActionDial, dial.Action);
                Assert.Equal("tel:1-866-555-0142", dial.Data.ToString());
            }
        }
    }
}
