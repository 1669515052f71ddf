using System.Linq;
using Android.App;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Widget;
using CrossCarrier.Droid;
using CrossCarrier.Droid.ContactUs;
using FayeClient;
using Health4Me.Host;
using Xunit;
using static CrossCarrier.Localizations.Localization;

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
        // Talk With Us (tests/data/talk-with-us: the member's EasyConnect option is a call-me-now line): the screen opens
        // with the line's hours, and its "Click Here" link explains how the call works.
        [Fact]
        public void TalkWithUsOpensWithItsHoursAndExplainsTheCall()
        {
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("talk-with-us")))
            {
                var host = session.Host;
                host.Press("Don't Allow");
                Assert.True(host.Tap("Contact"));
                Assert.True(host.WaitFor(() => host.Find("Talk With Us Now") != null), host.Screen());
                host.Tap("Talk With Us Now");
                Assert.True(host.WaitFor(() => host.Top is TalkWithUsActivity && host.Find("availabilityTextView") != null), host.Screen());
                Assert.Equal("7:00AM - 7:30PM CST, Monday - Friday.", ((TextView)host.Find("availabilityTextView")).Text);

                var line2 = (TextView)host.Find("talk_with_us_title_text_line_2");
                var link = ((SpannableString)line2.TextFormatted).Spans.Single();
                var clickHere = SharedLocalization.GetString("Common_ClickHere");
                Assert.Equal(clickHere, line2.Text.Substring(link.Start, link.End - link.Start));
                host.OnUi(() => { ((ClickableSpan)link.What).OnClick(line2); return 0; });
                Assert.True(host.WaitFor(() => host.Screen().Contains(SharedLocalization.GetString("ContactUs_HowTalkWithUsWorksTitle"))), host.Screen());
                Assert.Empty(host.Crashes);
            }
        }

        // Live chat (tests/data/talk-with-us: the replacement server is the chat server, its agent's lines in
        // gateway.example/api/omni/genesys/cometd.chat.json): a topic opens the chat with the agent's greeting; an empty
        // message is not sent; a typed one shows as the member's row and the agent's answer follows. Stop Chat (menu, then
        // the dialog) ends the chat and closes its screens; a new chat (new ids) ends with the agent's last line, the screen
        // then only shows the chat and its close button (no Stop Chat in the menu).
        [Fact]
        public void AChatWithAnAgentAnswersTheMembersMessagesUntilItEnds()
        {
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("talk-with-us")))
            {
                var host = session.Host;
                host.Press("Don't Allow");
                host.Tap("Contact");
                var firstChat = StartChat(host, "Claims");

                Assert.True(host.Tap("send_msg_button"));
                Assert.Single(ChatRows(host));
                Assert.DoesNotContain(ChatManager.GetChatManager().messageThreads, m => m.sendingParty == "client");

                Assert.True(host.Type("Type your message...", "Is my claim from October paid?"));
                host.Tap("send_msg_button");
                Assert.Equal((true, "Is my claim from October paid?"), ChatRows(host)[1]);
                Assert.True(host.WaitFor(() => ChatRows(host).Length == 3), host.Screen());
                Assert.Equal((false, "Your claim C2610045 from Northfield Family Clinic is paid: the plan paid $180.00 and you may owe $40.00."),
                    ChatRows(host)[2]);

                Assert.True(host.Tap("Stop Chat"));
                Assert.True(host.Tap("stopChat"));
                Assert.True(host.WaitFor(() => host.Top is MainActivity), host.Screen());

                Assert.NotEqual(firstChat, StartChat(host, "Benefits & Coverage"));
                host.Type("message_edit_text", "Is my claim from October paid?");
                host.Tap("send_msg_button");
                Assert.True(host.WaitFor(() => ChatRows(host).Length == 3), host.Screen());
                host.Type("message_edit_text", "Thanks!");
                host.Tap("send_msg_button");
                Assert.True(host.WaitFor(() => host.Find("buttonCancel") != null), host.Screen());
                Assert.Equal((false, "You're welcome. Thank you for chatting with us, have a good day!"), ChatRows(host)[4]);
                Assert.Null(host.Find("message_edit_text"));
                Assert.DoesNotContain("Stop Chat", host.Screen());
                Assert.Empty(host.Crashes);
            }
        }

        // Contact tab → chat → a topic: the chat screen once the agent greeted the member; the chat's id.
        static string StartChat(AndroidHost host, string topic)
        {
            var chat = SharedLocalization.GetString("ContactUs_ChatTitle");
            Assert.True(host.WaitFor(() => host.Find(chat) != null), host.Screen());
            host.Tap(chat);
            Assert.True(host.WaitFor(() => host.Top is ClickToChatActivity && host.Find(topic) != null), host.Screen());
            host.Tap(topic);
            Assert.True(host.WaitFor(() => host.Find("chatRecyclerView") != null && ChatRows(host).Length == 1), host.Screen());
            Assert.Equal((false, "Hi, this is Morgan from Member Services. How can I help you today?"), ChatRows(host)[0]);
            return ChatManager.GetChatManager().GetChatId();
        }

        // The chat's rows: whether the member's (the adapter's row type 1, user_chat_message) and the text.
        static (bool member, string text)[] ChatRows(AndroidHost host) => host.OnUi(() =>
        {
            var rows = (RecyclerView)host.Find("chatRecyclerView");
            return Enumerable.Range(0, rows.ChildCount).Select(rows.FindViewHolderForAdapterPosition)
                .Select(h => (h.ItemViewType == 1, ((ChatRecyclerViewAdapter.ClickToChatViewHolder)h).chatTopicTextView.Text)).ToArray();
        });

        // The Contact tab's option asks for a call back to the typed number (POST easyconnect/callback?...&phone=...: a reply
        // document), answered with the wait before the call.
        static void AskForACallBack(MemberSession session, string option, string phoneField, string button)
        {
            var host = session.Host;
            host.Press("Don't Allow");
            host.Tap("Contact");
            Assert.True(host.WaitFor(() => host.Find(option) != null), host.Screen());
            host.Tap(option);
            Assert.True(host.WaitFor(() => host.Find(phoneField) != null), host.Screen());
            host.Type(phoneField, "6125550188");
            host.Tap(button);
            Assert.True(host.WaitFor(() => Dialog.Showing.Any(d => d.HostTitle == SharedLocalization.GetString("ContactUs_CallPlacedTitle")
                && d.HostMessage == "You will receive a call in about 5 minutes.")), host.Screen());
            Assert.Contains("&phone=6125550188&", SentRequests.To("POST", "easyconnect/callback").Single().address);
            Assert.Empty(host.Crashes);
        }

        [Fact]
        public void TheNurseLineCallsTheMemberBack()
        {
            using (var session = MemberSession.SignIn())
            {
                AskForACallBack(session, "Nurse Line", "contact_us_nurse_line_phone_number_edit_text", "contact_us_nurse_line_call_me_button");
                Assert.Contains("?type1=Nurseline&", SentRequests.To("POST", "easyconnect/callback").Single().address);
            }
        }

        // Schedule a call back (tests/data/talk-with-us): sent with the address of the device's location (its geocoder's nearest place).
        [Fact]
        public void AScheduledCallBackIsPlaced()
        {
            using (var session = MemberSession.SignIn(MemberSession.DataFolder("talk-with-us")))
                AskForACallBack(session, "Schedule a Call Back", "scheduleCallBack_phoneNumberEditText", "schedule_call_back");
        }
    }
}
