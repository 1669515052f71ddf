// Stand-in for the maker's secure-messaging SDK (Com.Synevan.Securemessaging, a bound Java .aar): the mailbox client,
// its folders and messages, the session configuration and the authentication services the app configures.
// The client talks JSON over HTTPS (HttpClient) to the secure-messaging host of the configuration
// (EnvManager.SecureMessagingHostWithUrl()), at these paths under {Host}/{Version}/ :
//   GET  mailbox/folders                 -> [ { "id": "1", "name": "Inbox", "type": "inbox" }, ... ]
//                                           type: "inbox", "sent", "notifications"; any other is a folder of the member's own
//   GET  mailbox/folders/{id}/messages   -> [ { "id": "m1", "subject": "...", "body": "...", "from": "...", "to": "...",
//                                               "date": "2026-12-01T10:00:00Z", "isRead": false, "replyToId": null }, ... ]
//   PUT  mailbox/folders/{id}/messages   <- that folder's list again after a message in it was read
//   POST mailbox/messages                <- a message sent: { "subject", "body", "from", "to", "toMid", "replyToId",
//                                               "member": { "memberId", "name", "firstName", "lastName", "dateOfBirth", "policy" } }
// Every request carries the headers of the authentication service the app's IAuthenticatorProvider gives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Com.Synevan.Securemessaging.Component.Domain;
using Com.Synevan.Securemessaging.Component.Services.Authentication;
using Com.Synevan.Securemessaging.Component.Session;

namespace Com.Synevan.Securemessaging.Component.Domain
{
    public class Mailbox : Java.Lang.Object
    {
        public Java.Lang.Number Mid { get; set; }
        public string Name { get; set; }
    }
}

namespace Com.Synevan.Securemessaging.Component.Session
{
    public interface ISessionConfiguration
    {
        string Host { get; }
        string Version { get; }
        Mailbox RecipientMailbox { get; }
        Mailbox SenderMailbox { get; }
    }

    public class SessionConfiguration : Java.Lang.Object, ISessionConfiguration
    {
        public string Host { get; set; }
        public string Version { get; set; }
        public Java.Lang.Number SpaceId { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public Mailbox RecipientMailbox { get; set; }
        public Mailbox SenderMailbox { get; set; }
    }

    // The configuration Health4Me signs in with: the member's HSID token and the gateway's client id and plan selection.
    public class H4mSessionConfiguration : SessionConfiguration
    {
        public string AuthUrl { get; set; }
        public string GatewayAuthUrl { get; set; }
        public string GatewayClientId { get; set; }
        public string GatewayPlanSelection { get; set; }
        public string AccessToken { get; set; }
        public string SourceUrl { get; set; }
    }
}

namespace Com.Synevan.Securemessaging.Component.Services.Authentication
{
    public interface IAuthenticatorProvider
    {
        IAuthenticationService Authenticator { get; }
    }

    public interface IAuthenticationService
    {
        // Puts the session's credentials on a request to the secure-messaging host.
        void Authenticate(HttpRequestMessage request);
    }

    // Client id and secret of the configuration (basic authentication).
    public class AuthenticationService : Java.Lang.Object, IAuthenticationService
    {
        readonly SessionConfiguration config;

        public AuthenticationService(SessionConfiguration config) { this.config = config; }

        public void Authenticate(HttpRequestMessage request)
        {
            var basic = Convert.ToBase64String(Encoding.UTF8.GetBytes(config.ClientId + ":" + config.ClientSecret));
            request.Headers.TryAddWithoutValidation("Authorization", "Basic " + basic);
        }
    }

    // The member's token and the gateway's headers, as the app's gateway services send them.
    public class GatewayAuthenticationService : Java.Lang.Object, IAuthenticationService
    {
        readonly H4mSessionConfiguration config;

        public GatewayAuthenticationService(H4mSessionConfiguration config) { this.config = config; }

        public void Authenticate(HttpRequestMessage request)
        {
            request.Headers.TryAddWithoutValidation("Authorization", "Bearer " + config.AccessToken);
            request.Headers.TryAddWithoutValidation("client_id", config.GatewayClientId);
            request.Headers.TryAddWithoutValidation("PlanSelections", config.GatewayPlanSelection);
        }
    }
}

namespace Com.Synevan.Securemessaging.Component.Client
{
    public interface IAppMailboxClientObserver
    {
        void SyncCompleted(AppMailboxClient mailbox);
        void SyncFailed(string error);
    }

    public class AppMessage : Java.Lang.Object, Java.IO.ISerializable
    {
        public string Id { get; set; }
        public string FolderId { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string From { get; set; }
        public string To { get; set; }
        public DateTime Date { get; set; }
        public bool IsRead { get; set; }
        public string ReplyToId { get; set; }

        internal static AppMessage FromJson(JsonElement e, string folderId)
        {
            return new AppMessage {
                Id = Text(e, "id"), FolderId = folderId, Subject = Text(e, "subject"), Body = Text(e, "body"),
                From = Text(e, "from"), To = Text(e, "to"), ReplyToId = Text(e, "replyToId"),
                Date = e.TryGetProperty("date", out var d) && d.ValueKind == JsonValueKind.String && d.TryGetDateTime(out var date) ? date : default(DateTime),
                IsRead = e.TryGetProperty("isRead", out var r) && r.ValueKind == JsonValueKind.True,
            };
        }

        internal Dictionary<string, object> ToJson()
        {
            return new Dictionary<string, object> {
                ["id"] = Id, ["subject"] = Subject, ["body"] = Body, ["from"] = From, ["to"] = To,
                ["date"] = Date, ["isRead"] = IsRead, ["replyToId"] = ReplyToId,
            };
        }

        internal static string Text(JsonElement e, string name)
        {
            return e.TryGetProperty(name, out var v) && v.ValueKind != JsonValueKind.Null ? (v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText()) : null;
        }
    }

    public class AppFolder : Java.Lang.Object, Java.IO.ISerializable
    {
        public enum FolderType { FolderTypeInbox, FolderTypeSent, FolderTypeNotifications, FolderTypeCustom }

        FolderType type;

        public string Id { get; set; }
        public string Name { get; set; }
        public List<AppMessage> Messages { get; } = new List<AppMessage>();
        public List<AppMessage> UnreadMessages => Messages.Where(m => !m.IsRead).ToList();

        public FolderType GetFolderType() => type;

        internal static AppFolder FromJson(JsonElement e)
        {
            var kind = (AppMessage.Text(e, "type") ?? "").ToLowerInvariant();
            return new AppFolder {
                Id = AppMessage.Text(e, "id"), Name = AppMessage.Text(e, "name"),
                type = kind == "inbox" ? FolderType.FolderTypeInbox : kind == "sent" ? FolderType.FolderTypeSent
                    : kind == "notifications" ? FolderType.FolderTypeNotifications : FolderType.FolderTypeCustom,
            };
        }
    }

    public class AppMailbox : Java.Lang.Object
    {
        public AppMailbox(List<AppFolder> folders) { MailboxFolders = folders; }

        public List<AppFolder> MailboxFolders { get; }

        public AppFolder GetFolderByType(AppFolder.FolderType type) => MailboxFolders.FirstOrDefault(f => f.GetFolderType() == type);
    }

    public class AppMailboxClient : Java.Lang.Object
    {
        static readonly HttpClient http = new HttpClient();
        readonly List<IAppMailboxClientObserver> observers = new List<IAppMailboxClientObserver>();

        public AppMailboxClient(Mailbox senderMailbox, ISessionConfiguration configuration)
        {
            SenderMailbox = senderMailbox;
            Configuration = configuration;
            ClientId = Guid.NewGuid().ToString("N");
        }

        public string ClientId { get; }
        public Mailbox SenderMailbox { get; }
        public ISessionConfiguration Configuration { get; }
        public IAuthenticatorProvider AuthenticatorProvider { get; set; }
        public AppMailbox Mailbox { get; private set; }

        public void AddObserver(IAppMailboxClientObserver observer)
        {
            lock (observers) if (!observers.Contains(observer)) observers.Add(observer);
        }

        public void RemoveObserver(IAppMailboxClientObserver observer)
        {
            lock (observers) observers.Remove(observer);
        }

        IAppMailboxClientObserver[] Observers() { lock (observers) return observers.ToArray(); }

        // Reads the folders and their messages (blocking: the app calls it from a background task), then tells the observers.
        public void Sync()
        {
            AppMailbox mailbox;
            try
            {
                var folders = new List<AppFolder>();
                using (var list = JsonDocument.Parse(Send(HttpMethod.Get, "mailbox/folders", null).GetAwaiter().GetResult()))
                    foreach (var f in list.RootElement.EnumerateArray())
                    {
                        var folder = AppFolder.FromJson(f);
                        using (var messages = JsonDocument.Parse(Send(HttpMethod.Get, "mailbox/folders/" + folder.Id + "/messages", null).GetAwaiter().GetResult()))
                            folder.Messages.AddRange(messages.RootElement.EnumerateArray().Select(m => AppMessage.FromJson(m, folder.Id)).OrderByDescending(m => m.Date));
                        folders.Add(folder);
                    }
                mailbox = new AppMailbox(folders);
            }
            catch (Exception e) when (e is HttpRequestException || e is JsonException || e is InvalidOperationException || e is UriFormatException || e is TaskCanceledException)
            {
                foreach (var o in Observers()) o.SyncFailed(e.Message);
                return;
            }
            Mailbox = mailbox;
            foreach (var o in Observers()) o.SyncCompleted(this);
        }

        // Marks a message read or unread and stores its folder's list on the host; false if the host could not be reached.
        public async Task<bool> UpdateReadStatus(AppMessage message, bool isRead)
        {
            message.IsRead = isRead;
            var folder = Mailbox?.MailboxFolders.FirstOrDefault(f => f.Id == message.FolderId);
            if (folder == null) return false;
            var same = folder.Messages.FirstOrDefault(m => m.Id == message.Id);
            if (same != null) same.IsRead = isRead;
            return await TrySend(HttpMethod.Put, "mailbox/folders/" + folder.Id + "/messages", folder.Messages.Select(m => m.ToJson()).ToList());
        }

        // Sends a new message (or a reply) to the configured recipient mailbox; false if the host did not take it.
        public Task<bool> SendMessage(string subject, string body, string replyToId, IDictionary<string, string> member)
        {
            var recipient = Configuration.RecipientMailbox;
            var message = new Dictionary<string, object> {
                ["subject"] = subject, ["body"] = body, ["from"] = SenderMailbox?.Name, ["to"] = recipient?.Name,
                ["toMid"] = recipient?.Mid?.LongValue(), ["replyToId"] = replyToId, ["member"] = member,
            };
            return TrySend(HttpMethod.Post, "mailbox/messages", message);
        }

        async Task<bool> TrySend(HttpMethod method, string path, object document)
        {
            try { await Send(method, path, document); return true; }
            catch (Exception e) when (e is HttpRequestException || e is InvalidOperationException || e is UriFormatException || e is TaskCanceledException) { return false; }
        }

        async Task<string> Send(HttpMethod method, string path, object document)
        {
            if (string.IsNullOrEmpty(Configuration?.Host)) throw new InvalidOperationException("No secure messaging host configured");
            var url = Configuration.Host.TrimEnd('/') + "/" + (string.IsNullOrEmpty(Configuration.Version) ? "" : Configuration.Version + "/") + path;
            using (var request = new HttpRequestMessage(method, url))
            {
                request.Headers.TryAddWithoutValidation("Accept", "application/json");
                AuthenticatorProvider?.Authenticator?.Authenticate(request);
                if (document != null)
                    request.Content = new StringContent(JsonSerializer.Serialize(document), Encoding.UTF8, "application/json");
                using (var response = await http.SendAsync(request).ConfigureAwait(false))
                {
                    response.EnsureSuccessStatusCode();
                    return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                }
            }
        }
    }
}
