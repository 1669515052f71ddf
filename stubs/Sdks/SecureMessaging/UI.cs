// Stand-in for the UI part of the maker's secure-messaging SDK (Com.Synevan.Securemessaging.UI): the client holder,
// the activity interfaces the app implements, and the inbox, message and compose fragments the app shows and extends.
// The SDK's own layouts are not here: each fragment builds a plain view tree (texts, rows to tap, buttons) from the
// mailbox of its AppMailboxClient (Client.cs), the one the app hands it or the one MailboxClientHolder holds for the
// "clientId" argument.
using System;
using System.Collections.Generic;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;
using Com.Synevan.Securemessaging.Component.Client;
using Com.Synevan.Securemessaging.UI.Domain;
using Com.Synevan.Securemessaging.UI.Fragments.Compose;
using Com.Synevan.Securemessaging.UI.Utilities;
using ISecureMessagingActivity = Com.Synevan.Securemessaging.UI.Activity.ISecureMessagingActivity;

namespace Com.Synevan.Securemessaging.UI.Utilities
{
    public class MailboxClientHolder : Java.Lang.Object
    {
        public static MailboxClientHolder Instance { get; } = new MailboxClientHolder();

        readonly Dictionary<string, AppMailboxClient> clients = new Dictionary<string, AppMailboxClient>();

        public string CurrentClientId { get; set; }
        public AppMailboxClient CurrentClient => GetClient(CurrentClientId);

        public void SaveClient(AppMailboxClient client) { lock (clients) clients[client.ClientId] = client; }

        public AppMailboxClient GetClient(string clientId)
        {
            lock (clients) return clientId != null && clients.TryGetValue(clientId, out var c) ? c : null;
        }
    }
}

namespace Com.Synevan.Securemessaging.UI.Activity
{
    // An activity that hosts the SDK's fragments: it holds the client and shows the fragment the SDK moves to.
    public interface ISecureMessagingActivity
    {
        AppMailboxClient Client { get; set; }
        void SmReplaceFragment(Android.Support.V4.App.Fragment fragment, string fragmentName);
    }

    public interface ISecureNotificationActivity { }
}

namespace Com.Synevan.Securemessaging.UI.Domain
{
    // The member's details that go with a new message.
    public class MessageComposeDetails : Java.Lang.Object, Java.IO.ISerializable
    {
        public string MemberDOB { get; set; }
        public string MemberName { get; set; }
        public string MemberFirstName { get; set; }
        public string MemberLastName { get; set; }
        public string MemberPolicy { get; set; }
        public string MemberId { get; set; }
        public string BackButtonTitle { get; set; }
    }
}

namespace Com.Synevan.Securemessaging.UI.Fragments
{
    using Fragment = Android.Support.V4.App.Fragment;

    // Small view-building helpers shared by the fragments.
    static class Views
    {
        public static TextView Text(ViewGroup parent, string text, Action tap = null)
        {
            var view = new TextView(parent.Context) { Text = text };
            if (tap != null) view.Click += (s, e) => tap();
            parent.AddView(view);
            return view;
        }

        public static Button Button(ViewGroup parent, string text, Action tap, string idName = null)
        {
            var button = Named(new Button(parent.Context) { Text = text }, idName);
            button.Click += (s, e) => tap();
            parent.AddView(button);
            return button;
        }

        // the SDK's id of that name (merged into the app's resources), if the app has it
        public static T Named<T>(T view, string idName) where T : View
        {
            var id = idName == null ? 0 : ResourceTable.IdOf("id", idName);
            if (id != 0) view.Id = id;
            return view;
        }

        public static string Row(AppMessage m) =>
            (m.IsRead ? "" : "● ") + m.From + " – " + m.Subject + (m.Date == default(DateTime) ? "" : " – " + m.Date.ToLocalTime().ToString("d"));

        public static AppMailboxClient ClientOf(Fragment fragment) =>
            MailboxClientHolder.Instance.GetClient(fragment.Arguments?.GetString("clientId"))
            ?? (fragment.Activity as ISecureMessagingActivity)?.Client;
    }

    // The mailbox: the folders with their unread counts and the inbox's messages, or one folder's messages.
    public class SecureMessagingInboxFragment : Fragment, IAppMailboxClientObserver
    {
        LinearLayout root;

        public AppMailboxClient Client { get; set; }
        public AppFolder Folder { get; set; }
        public string FromScreen { get; set; }
        public Android.Support.V4.App.FragmentActivity MActivity => Activity;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Client = Client ?? Views.ClientOf(this);
            root = new LinearLayout(Activity) { Orientation = Orientation.Vertical };
            Show();
            return root;
        }

        public override void OnResume()
        {
            base.OnResume();
            Client?.AddObserver(this);
            Show();
        }

        public override void OnPause()
        {
            Client?.RemoveObserver(this);
            base.OnPause();
        }

        public void SyncCompleted(AppMailboxClient mailbox) => Activity?.RunOnUiThread(Show);
        public void SyncFailed(string error) { }

        void Show()
        {
            if (root == null) return;
            root.RemoveAllViews();
            Views.Button(root, "Compose", ComposeMessage);
            var mailbox = Client?.Mailbox;
            if (mailbox == null) { Views.Text(root, "No messages"); return; }
            AppFolder shown;
            if (Folder == null)
            {
                foreach (var folder in mailbox.MailboxFolders)
                {
                    var f = folder;
                    Views.Text(root, f.Name + " (" + f.UnreadMessages.Count + ")", () => ViewMessageSection(f));
                }
                shown = mailbox.GetFolderByType(AppFolder.FolderType.FolderTypeInbox);
            }
            else
            {
                Views.Button(root, "Folders", ViewFolders);
                shown = mailbox.MailboxFolders.Find(f => f.Id == Folder.Id) ?? Folder;
                Views.Text(root, shown.Name);
            }
            if (shown == null || shown.Messages.Count == 0) { Views.Text(root, "No messages"); return; }
            foreach (var message in shown.Messages)
            {
                var m = message;
                Views.Text(root, Views.Row(m), () => ViewMessage(m));
            }
        }

        public virtual void ComposeMessage()
        {
            var compose = new MessageComposeFragment { Arguments = new Bundle() };
            compose.Arguments.PutString("clientId", Client?.ClientId);
            (Activity as ISecureMessagingActivity)?.SmReplaceFragment(compose, "compose");
        }

        public virtual void ViewMessage(AppMessage message)
        {
            var detail = new MessageDetailFragment { Message = message, Arguments = new Bundle() };
            detail.Arguments.PutString("clientId", Client?.ClientId);
            (Activity as ISecureMessagingActivity)?.SmReplaceFragment(detail, "message");
            UpdateMessageReadStatus(message);
        }

        public virtual void ViewFolders() { Folder = null; Show(); }
        public virtual void DidSelectFolder(AppFolder folder) { Folder = folder; Show(); }
        public virtual void ViewMessageSection(AppFolder folder) => DidSelectFolder(folder);

        public async void UpdateMessageReadStatus(AppMessage message)
        {
            if (Client == null || message.IsRead) return;
            await Client.UpdateReadStatus(message, true);
            Show();
        }
    }

    // One message, with the reply button (id sm_message_detail_reply_button, hidden until the app shows it).
    public class MessageDetailFragment : Fragment
    {
        public AppMailboxClient Client { get; set; }
        public AppMessage Message { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Client = Client ?? Views.ClientOf(this);
            var root = new LinearLayout(Activity) { Orientation = Orientation.Vertical };
            if (Message != null)
            {
                Views.Text(root, Message.Subject);
                Views.Text(root, "From: " + Message.From);
                if (Message.Date != default(DateTime)) Views.Text(root, Message.Date.ToLocalTime().ToString("g"));
                Views.Text(root, Message.Body);
            }
            Views.Button(root, "Reply", Reply, "sm_message_detail_reply_button").Visibility = ViewStates.Gone;
            Views.Button(root, "Back to Messages", GoBackToMessages);
            return root;
        }

        public virtual void Reply()
        {
            var reply = new MessageComposeReplyFragment { Arguments = new Bundle() };
            reply.Arguments.PutString("clientId", Client?.ClientId);
            reply.Arguments.PutSerializable("replyMessage", Message);
            (Activity as ISecureMessagingActivity)?.SmReplaceFragment(reply, "reply");
        }

        public virtual void GoBackToMessages() => Activity?.OnBackPressed();
    }
}

namespace Com.Synevan.Securemessaging.UI.Fragments.Compose
{
    using Fragment = Android.Support.V4.App.Fragment;

    // A new message: subject and text, sent to the configured recipient with the member's details.
    public class MessageComposeFragment : Fragment
    {
        EditText subject, body;

        public AppMailboxClient Client { get; set; }
        public MessageComposeDetails MessageDetails { get; set; }
        protected AppMessage ReplyTo { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Client = Client ?? MailboxClientHolder.Instance.GetClient(Arguments?.GetString("clientId"))
                ?? (Activity as ISecureMessagingActivity)?.Client;
            var root = new LinearLayout(Activity) { Orientation = Orientation.Vertical };
            var to = Client?.Configuration?.RecipientMailbox?.Name;
            if (to != null) Fragments.Views.Text(root, "To: " + to);
            if (MessageDetails?.MemberName != null) Fragments.Views.Text(root, MessageDetails.MemberName);
            subject = Fragments.Views.Named(new EditText(Activity) { Hint = "Subject", Text = ReplyTo == null ? null : "RE: " + ReplyTo.Subject }, "sm_message_compose_subject");
            body = Fragments.Views.Named(new EditText(Activity) { Hint = "Message" }, "sm_message_compose_message");
            root.AddView(subject);
            root.AddView(body);
            Fragments.Views.Button(root, "Send", Send);
            return root;
        }

        async void Send()
        {
            if (Client == null || string.IsNullOrWhiteSpace(body.Text)) return;
            var d = MessageDetails;
            var member = d == null ? null : new Dictionary<string, string> {
                ["memberId"] = d.MemberId, ["name"] = d.MemberName, ["firstName"] = d.MemberFirstName,
                ["lastName"] = d.MemberLastName, ["dateOfBirth"] = d.MemberDOB, ["policy"] = d.MemberPolicy,
            };
            bool sent = await Client.SendMessage(subject.Text, body.Text, ReplyTo?.Id, member);
            if (Activity == null) return;
            Toast.MakeText(Activity, sent ? "Message sent" : "Your message could not be sent. Please try again.", ToastLength.Long).Show();
            if (sent) Activity.Finish();
        }
    }

    // A new message with the member's details from the "messageDetails" argument.
    public class MessageComposeDetailsFragment : MessageComposeFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            MessageDetails = MessageDetails ?? Arguments?.GetSerializable("messageDetails") as MessageComposeDetails;
            return base.OnCreateView(inflater, container, savedInstanceState);
        }
    }

    // A reply to the "replyMessage" argument.
    public class MessageComposeReplyFragment : MessageComposeFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            ReplyTo = ReplyTo ?? Arguments?.GetSerializable("replyMessage") as AppMessage;
            return base.OnCreateView(inflater, container, savedInstanceState);
        }
    }
}
