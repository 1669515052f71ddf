using System.Linq;
using Android.Views;
using Android.Widget;
using CrossCarrier.Droid;
using Xunit;

namespace Health4Me.Tests
{
    // Secure messaging: the Messages tab shows the member's mailbox from the secure-messaging host
    // (tests/data/member/secure-messaging.carrier.example/v2/mailbox/...); a message opens and is then counted as read.
    [Collection("App")]
    public class MessagingTests
    {
        static View Containing(ViewGroup root, string text) =>
            root.Children.Select(c => c is TextView t && t.Visibility == ViewStates.Visible && (t.Text ?? "").Contains(text) ? c
                : c is ViewGroup g && g.Visibility == ViewStates.Visible ? Containing(g, text) : null).FirstOrDefault(v => v != null);

        [Fact]
        public void MessagesTabListsTheInboxAndOpensAMessage()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                host.Press("Don't Allow");

                Assert.True(host.Tap("Messages"));
                View row = null;
                Assert.True(host.WaitFor(() => (row = Containing(host.Top.ContentFrame, "Your prior authorization was approved")) != null), host.Screen());
                Assert.NotNull(host.Find("Inbox (1)"));
                Assert.NotNull(Containing(host.Top.ContentFrame, "Welcome to secure messaging"));

                host.Run(() => row.PerformClick());
                Assert.True(host.WaitFor(() => host.Top is CCSecureMessagingDetailActivity), host.Screen());
                Assert.NotNull(host.Find("Hello Avery, the MRI your doctor requested on 11/20 is approved."));
                Assert.NotNull(host.Find("sm_message_detail_reply_button"));

                host.Back();
                Assert.True(host.WaitFor(() => host.Top is MainActivity && host.Find("Inbox (0)") != null), host.Screen());
            }
        }
    }
}
