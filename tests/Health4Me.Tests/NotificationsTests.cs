using System.Linq;
using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    // Notifications: the Messages tab's notifications folder lists the member's alerts of each kind (tests/data/features:
    // preference alerts, health information, important benefits information), and one opens with its content; a C&S member's Messages tab is gaps in care
    // (tests/data/cns), and a gap the member keeps up with shows the member's PCP from the configuration.
    [Collection("App")]
    public class NotificationsTests
    {
        // ... and a notification opens with its content.
        [Fact]
        public void NotificationsFolderListsTheAlertsOfEachKindAndOneOpens()
        {
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("features")))
            {
                var host = session.Host;
                host.Press("Don't Allow");
                host.Tap("Messages");
                Assert.True(host.WaitFor(() => host.Find("Notifications (1)") != null), host.Screen());
                host.Tap("Notifications (1)");
                Assert.True(host.WaitFor(() => host.Top is NonSecureNotificationActivity && host.Find("Go paperless") != null), host.Screen());

                Assert.Equal(new[] { "Communication Preferences", "Health Information For You", "Important Benefits Information" },
                    host.Texts(Resource.Id.NotifySectionHeaderTextview).Where(t => t != "").ToArray());
                Assert.Equal(new[] { "2", "2", "1" }, host.Texts(Resource.Id.NotifySectionCountButton).ToArray());   // each section's count
                Assert.Equal(new[] { "Verify your email address", "Go paperless", "Schedule your annual wellness visit", "Flu season", "You saw an out-of-network provider" },
                    host.Texts(Resource.Id.NotifyCellTitleTextView).Where(t => t != "").ToArray());
                host.Type("inputSearchNotifications", "out-of");   // a search keeps the important benefits alert it matches
                Assert.True(host.WaitFor(() => host.Find("Flu season") == null), host.Screen());
                Assert.NotNull(host.Find("You saw an out-of-network provider"));
                host.Type("inputSearchNotifications", "");

                host.Tap("Flu season");
                Assert.True(host.WaitFor(() => host.Top is NonSecureNotificationDetailActivity), host.Screen());
                Assert.Equal("Flu season", host.Text("notificationTitleTextView"));
                Assert.Equal("Flu shots are covered at in-network pharmacies and clinics.", host.Text("notificationDescrpTextView"));
                Assert.Empty(host.Crashes);
            }
        }

        [Fact]
        public void GapsInCareOfACandSMemberShowThePcpWhereTheMemberKeepsUp()
        {
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("cns")))
            {
                var host = session.Host;
                host.Press("Don't Allow");
                host.Tap("Messages");
                Assert.True(host.WaitFor(() => host.Find("Diabetes eye exam") != null), host.Screen());
                Assert.Equal(new[] { "Your mammogram is due", "Yearly diabetic eye exam" }, host.Texts(Resource.Id.row_notification_subject));

                host.Tap("Diabetes eye exam");
                Assert.True(host.WaitFor(() => host.Top is GapsInCareNotificationDetailActivity), host.Screen());
                Assert.Equal("People with diabetes should have a dilated eye exam every year.", host.Text("fragment_gaps_in_care_detail_description"));
                Assert.Equal("Maria Delgado", host.Text("gaps_in_care_detail_fragment_pcp_name"));
                Assert.Equal("(612) 555-0123", host.Text("gaps_in_care_detail_fragment_pcp_phone"));
                Assert.StartsWith("2500 Chicago Ave", host.Text("gaps_in_care_detail_fragment_pcp_address_1"));

                host.Back();   // the list loads again (behind a loading dialog)
                Assert.True(host.WaitFor(() => host.Top is MainActivity && host.Find("Breast cancer screening") != null), host.Screen());
                host.Tap("Breast cancer screening");
                Assert.True(host.WaitFor(() => host.Top is GapsInCareNotificationDetailActivity && host.Text("fragment_gaps_in_care_detail_title") == "Breast cancer screening"), host.Screen());
                Assert.Null(host.Find("gaps_in_care_detail_fragment_pcp_name"));
                Assert.Empty(host.Crashes);
            }
        }
    }
}
