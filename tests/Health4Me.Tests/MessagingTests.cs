using System.Linq;
using System.Net.Http;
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

        // Compose: the typed subject and message go to the secure-messaging host, and the app goes back to the mailbox.
        [Fact]
        public void ComposeSendsTheTypedSubjectAndMessage()
        {
            using (var session = MemberSession.SignIn())
            {
                var host = session.Host;
                host.Press("Don't Allow");
                Assert.True(host.Tap("Messages"));
                Assert.True(host.WaitFor(() => host.Find("Compose") != null), host.Screen());
                host.Tap("Compose");
                Assert.True(host.WaitFor(() => host.Top is CCSecureMessagingComposeActivity), host.Screen());

                Assert.True(host.Type("sm_message_compose_subject", "Question about my claim"));
                Assert.True(host.Type("sm_message_compose_message", "Was claim C2610045 paid in full?"));
                host.Tap("Send");
                Assert.True(host.WaitFor(() => host.Top is MainActivity), host.Screen());
                using (var http = new HttpClient())
                {
                    var sent = http.GetStringAsync("https://secure-messaging.carrier.example/v2/mailbox/messages").Result;
                    Assert.Contains("\"subject\":\"Question about my claim\"", sent);
                    Assert.Contains("\"body\":\"Was claim C2610045 paid in full?\"", sent);
                }
            }
        }
    }
}
