// Stands in for the Genesys chat server's CometD (Bayeux) channel: the web socket InitChatScreenActivity opens at the
// cometd address, one chat per connection. Each frame is a JSON array of Bayeux messages.
// - /meta/handshake is answered with a new client id; /meta/connect is held as a long poll (answered after the server's
//   timeout, 30 s, so the client connects again); the socket's keep-alive frames (every 30 s) are the socket's own.
// - On the chat's service channel (e.g. /service/chatV2/MemberServices): "requestChat" opens a chat with new ids (chatId,
//   userId, secureKey, alias); the member joins under the nickname sent, then the agent of the chat document joins and
//   writes its first line. Each "sendMessage" that names this chat's ids is relayed back as the client's message and
//   answered with the agent's next line; with the last line the agent leaves and the chat ends (chatEnded). "disconnect"
//   ends it too. Each publish is acknowledged ("successful": whether it named this chat). The agent types each line for a
//   second (TypingStarted ... TypingStopped), as a person does: the app opens its chat screen as the agent joins.
//   One line per publish on standard output: CHAT, host and path, operation.
// The chat document (<data>/<host>/<path>.chat.json, see ReplacementServer.cs): {"nickname": <agent>, "lines": [<text> ...]}.
using System;
using System.IO;
using System.Linq;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace Health4Me.Server
{
    sealed class CometdChat
    {
        const int ConnectTimeout = 30000, TypingTime = 1000;
        readonly WebSocket socket;
        readonly string agent, path;
        readonly string[] lines;
        readonly SemaphoreSlim sending = new SemaphoreSlim(1);
        string clientId, channel, member, chatId, userId, secureKey, alias;
        int index, written;
        volatile bool ended;

        CometdChat(WebSocket socket, byte[] document, string path)
        {
            this.socket = socket;
            this.path = path;
            var chat = JsonNode.Parse(document);
            agent = (string)chat["nickname"];
            lines = chat["lines"].AsArray().Select(l => (string)l).ToArray();
        }

        public static Task Serve(WebSocket socket, byte[] document, string path)
        {
            return new CometdChat(socket, document, path).Receive();
        }

        async Task Receive()
        {
            var buffer = new byte[8192];
            while (socket.State == WebSocketState.Open)
            {
                var frame = new MemoryStream();
                WebSocketReceiveResult result;
                do
                {
                    result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                    if (result.MessageType == WebSocketMessageType.Close)
                        return;
                    frame.Write(buffer, 0, result.Count);
                }
                while (!result.EndOfMessage);
                foreach (var message in JsonNode.Parse(frame.ToArray()).AsArray())
                    await Answer(message.AsObject());
            }
        }

        async Task Answer(JsonObject message)
        {
            var name = (string)message["channel"];
            if (name == "/meta/handshake")
            {
                clientId = RandomNumberGenerator.GetHexString(26, true);
                await Send(new JsonObject { ["channel"] = name, ["successful"] = true, ["clientId"] = clientId, ["version"] = "1.0",
                    ["supportedConnectionTypes"] = new JsonArray("websocket"), ["advice"] = Advice() });
                return;
            }
            if (name == "/meta/connect")
            {
                _ = HoldConnect();
                return;
            }
            if (name.StartsWith("/meta/"))
                return;
            var data = message["data"] as JsonObject;
            var operation = (string)data?["operation"];
            var ours = operation == "requestChat" || ((string)data?["chatId"] == chatId && (string)data?["userId"] == userId
                && (string)data?["secureKey"] == secureKey);
            Console.WriteLine("CHAT " + path + " " + operation + (ours ? "" : " (not this chat)"));
            await Send(new JsonObject { ["channel"] = name, ["successful"] = ours, ["clientId"] = clientId });
            if (!ours || ended)
                return;
            switch (operation)
            {
                case "requestChat":
                    channel = name;
                    member = (string)data["nickname"];
                    chatId = RandomNumberGenerator.GetHexString(16);
                    userId = RandomNumberGenerator.GetHexString(16);
                    secureKey = RandomNumberGenerator.GetHexString(16);
                    alias = RandomNumberGenerator.GetInt32(100, 1000).ToString();
                    await Publish(Event("Client", "ParticipantJoined", null));
                    await Publish(Event("Agent", "ParticipantJoined", null));
                    await AgentWrites();
                    break;
                case "sendMessage":
                    await Publish(Event("Client", "Message", (string)data["message"]));
                    await AgentWrites();
                    break;
                case "disconnect":
                    ended = true;
                    await Publish(Event("Client", "ParticipantLeft", null));
                    break;
            }
        }

        // the agent types its next line (TypingStarted, a second, the line, TypingStopped); after the last one it leaves
        // and the chat ends
        async Task AgentWrites()
        {
            if (written == lines.Length)
                return;
            await Publish(Event("Agent", "TypingStarted", null));
            await Task.Delay(TypingTime);
            var line = Event("Agent", "Message", lines[written++]);
            if (written < lines.Length)
            {
                await Publish(line, Event("Agent", "TypingStopped", null));
                return;
            }
            ended = true;
            await Publish(line, Event("Agent", "TypingStopped", null), Event("Agent", "ParticipantLeft", null));
        }

        JsonObject Event(string from, string type, string text)
        {
            var message = new JsonObject { ["from"] = new JsonObject { ["nickname"] = from == "Agent" ? agent : member,
                ["participantId"] = from == "Agent" ? 2 : 1, ["type"] = from }, ["index"] = ++index, ["type"] = type,
                ["utcTime"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds() };
            if (text != null)
                message["text"] = text;
            return message;
        }

        Task Publish(params JsonObject[] messages)
        {
            return Send(new JsonObject { ["channel"] = channel, ["data"] = new JsonObject { ["chatId"] = chatId, ["userId"] = userId,
                ["secureKey"] = secureKey, ["alias"] = alias, ["nextPosition"] = index + 1, ["statusCode"] = 0, ["chatEnded"] = ended,
                ["messages"] = new JsonArray(messages) } });
        }

        async Task HoldConnect()
        {
            await Task.Delay(ConnectTimeout);
            try
            {
                if (!ended)
                    await Send(new JsonObject { ["channel"] = "/meta/connect", ["successful"] = true, ["clientId"] = clientId, ["advice"] = Advice() });
            }
            catch (Exception)
            {
            }
        }

        static JsonObject Advice()
        {
            return new JsonObject { ["reconnect"] = "retry", ["interval"] = 0, ["timeout"] = ConnectTimeout };
        }

        async Task Send(JsonObject message)
        {
            var bytes = Encoding.UTF8.GetBytes(new JsonArray(message).ToJsonString());
            await sending.WaitAsync();
            try { await socket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, CancellationToken.None); }
            finally { sending.Release(); }
        }
    }
}
