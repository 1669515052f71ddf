using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Views;
using CrossCarrier.HSID;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Services;
using FayeClient;
using Newtonsoft.Json.Linq;

namespace CrossCarrier.Droid.ContactUs
{
    // Live chat with an agent on the chat topic the member picked (ClickToChatActivity, extra "chat_topic").
    // The chat SSO gives the open token and the member's chat parameters; the Genesys pre-chat service says whether
    // agents are available; the chat itself is the Genesys CometD (Bayeux) channel over a web socket, spoken with
    // the FayeClient messages and kept in ChatManager. ChatFragment shows it once an agent joined (setListener),
    // and sends through SendMessage; the pause/stop dialogs end it (Disconnect, ClearMessageHandler).
    [Activity(Label = "Live Chat")]
    public class InitChatScreenActivity : BaseActivityActionBarActivity, SendMessage
    {
        ReceiveMessages chatListener;
        ReceiveMessages connectingChatListener;
        ClientWebSocket socket;
        CancellationTokenSource cts;
        string clientId;
        bool agentJoined;
        bool disconnected;
        Android.Support.V7.App.AlertDialog loadingDialog;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetToolbarTitleAndContentDescription(ChatConstants.DisplayText.liveChat);
            _ = StartChat(Intent.GetStringExtra("chat_topic"));
        }

        protected override void OnDestroy()
        {
            Disconnect();
            base.OnDestroy();
        }

        // While a chat is on, the menu stops it and leaving its screen (back, up) pauses it, each once asked (StopChatDialogFragment,
        // PauseChatDialogFragment); before an agent joined or after the chat, back leaves.
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            if (agentJoined && socket != null)
            {
                menu.Add(GetString(Resource.String.chat_stop));
            }
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                return base.OnOptionsItemSelected(item);
            }
            StopChatDialogFragment.NewInstance().Show(SupportFragmentManager, null);
            return true;
        }

        public override void OnBackPressed()
        {
            if (!agentJoined || socket == null)
            {
                base.OnBackPressed();
                return;
            }
            PauseChatDialogFragment.NewInstance().Show(SupportFragmentManager, null);
        }

        internal void setListener(ReceiveMessages listener)
        {
            chatListener = listener;
        }

        internal void setConnectingChatListener(ReceiveMessages listener)
        {
            connectingChatListener = listener;
        }

        async Task StartChat(string topic)
        {
            cts = new CancellationTokenSource();
            loadingDialog = AlertUtils.DisplayLoadingDialog(this, ChatConstants.DisplayText.locatingAgent);
            try
            {
                var sso = await App.Resolve<ISSOService>().GetRevationUrl(cts.Token);
                var ssoItem = sso.Data?.data?.FirstOrDefault();
                if (sso.Status != ServiceResponseStatus.Success || ssoItem == null)
                {
                    ChatFailed(ChatConstants.DisplayText.unableToConnect);
                    return;
                }
                var prechat = await App.Resolve<IGenesisChatService>().GetPrechatServiceDetails(ssoItem.OpenToken, ssoItem.chatParameters, cts.Token);
                if (prechat.Status != ServiceResponseStatus.Success || prechat.Data == null || !prechat.Data.IsGenesisChatAvailable())
                {
                    ChatFailed(ChatConstants.DisplayText.chatUnavailable);
                    return;
                }

                var config = Configuration.SharedConfiguration;
                var userData = JObject.FromObject(new GenesysChatRequestParameters(ssoItem.chatParameters)).Properties()
                    .Where(p => p.Value.Type != JTokenType.Null)
                    .ToDictionary(p => p.Name, p => p.Value.ToString());
                ChatManager.Setup(EnvManager.Instance.GetGenesysChatURL(), string.Empty, config.GetFirstName(), config.GetLastName(), topic,
                    EnvManager.Instance.GetGenesysChatChannel(), userData);
                var chat = ChatManager.GetChatManager();

                string url = chat.url.EndsWith("=", StringComparison.Ordinal) ? chat.url + Hsid.Instance.accessToken : chat.url;
                socket = new ClientWebSocket();
                await socket.ConnectAsync(new Uri(url), cts.Token);

                await Send(new ChatHandshake());
                var handshake = (await Receive()).FirstOrDefault(m => (string)m["channel"] == ChatConstants.metahandshake);
                if (handshake == null || handshake[ChatConstants.successful]?.Value<bool>() != true)
                {
                    ChatFailed(ChatConstants.DisplayText.unableToConnect);
                    return;
                }
                clientId = (string)handshake[ChatConstants.clientId];
                await Send(new ChatConnect(clientId));
                await Send(new ChatDictionary(chat.channel, clientId, new ChatData
                {
                    operation = ChatConstants.Operations.requestChat,
                    nickname = chat.firstname,
                    firstName = chat.firstname,
                    lastName = chat.lastname,
                    subject = chat.subject,
                    userData = chat.userData
                }));
                await ReceiveLoop();
            }
            catch (Exception)
            {
                if (!cts.IsCancellationRequested)
                {
                    ChatFailed(agentJoined ? ChatConstants.DisplayText.chatDisconnected : ChatConstants.DisplayText.unableToConnect);
                }
            }
        }

        async Task ReceiveLoop()
        {
            while (socket != null && socket.State == WebSocketState.Open && !cts.IsCancellationRequested)
            {
                foreach (var message in await Receive())
                {
                    string channel = (string)message["channel"];
                    if (channel == ChatConstants.metaconnect)
                    {
                        await Send(new ChatConnect(clientId));
                    }
                    else if (channel == ChatManager.GetChatManager().channel && message["data"] is JObject data)
                    {
                        HandleChatMessage(data.ToObject<FayeMessage>());
                    }
                }
            }
        }

        void HandleChatMessage(FayeMessage fayeMessage)
        {
            var chat = ChatManager.GetChatManager();
            ChatManager.AddMessage(fayeMessage);
            foreach (var message in fayeMessage.messages ?? new FayeMessages[0])
            {
                string nickname = message.from?.nickname ?? string.Empty;
                string time = string.Format("{0:MMM dd, h:mm tt}", DateTimeOffset.FromUnixTimeSeconds(message.utcTime).LocalDateTime);
                if (message.type == FayeMessageType.ParticipantJoined && message.isAgentMessage() && !agentJoined)
                {
                    agentJoined = true;
                    InvalidateOptionsMenu();
                    loadingDialog?.Dismiss();
                    chat.AddThreadMessage(nickname + ChatConstants.DisplayText.agentJoined, "agent");
                    SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, ChatFragment.NewInstance()).Commit();
                }
                else if (message.type == FayeMessageType.Message)
                {
                    chat.AddThreadMessage(message.text, message.isAgentMessage() ? "agent" : "client");
                    if (!message.isClientMessage())
                    {
                        var msgDto = new ChatAppMsgDTO(ChatAppMsgDTO.MessageTypes.AGENT, message.text, time);
                        (agentJoined ? chatListener : connectingChatListener)?.receiveChatMessage(msgDto);
                    }
                }
                else if (message.type == FayeMessageType.TypingStarted && message.isAgentMessage())
                {
                    chat.AddThreadMessage(string.Empty, "agentStartedTyping");
                    chatListener?.updateTypingStatus("TypingStarted", nickname);
                }
                else if (message.type == FayeMessageType.TypingStopped && message.isAgentMessage())
                {
                    chat.AddThreadMessage(string.Empty, "agentStoppedTyping");
                    chatListener?.updateTypingStatus("TypingStopped", nickname);
                }
                else if (message.type == FayeMessageType.ParticipantLeft && message.isAgentMessage())
                {
                    chatListener?.updateTypingStatus("Agent Left", nickname);
                }
            }
            if (fayeMessage.chatEnded)
            {
                if (!agentJoined)
                {
                    ChatFailed(ChatConstants.DisplayText.chatUnavailable);
                    return;
                }
                chatListener?.updateReviewChatStatus();
                CloseSocket();
                InvalidateOptionsMenu();
            }
        }

        public void sendMessage(string txtMsg)
        {
            ChatManager.GetChatManager().AddThreadMessage(txtMsg, "client");
            Publish(ChatConstants.Operations.sendMessage, txtMsg);
        }

        public void startTyping()
        {
            Publish(ChatConstants.Operations.startTyping, null);
        }

        async void Publish(string operation, string text)
        {
            if (socket == null || socket.State != WebSocketState.Open)
            {
                return;
            }
            var chat = ChatManager.GetChatManager();
            try
            {
                await Send(new ChatSendMessageDictionary(chat.channel, clientId, new ChatSendMessage
                {
                    operation = operation,
                    message = text,
                    chatId = chat.GetChatId(),
                    userId = chat.GetUserId(),
                    secureKey = chat.GetSecureKey()
                }));
            }
            catch (Exception)
            {
            }
        }

        public async void Disconnect()
        {
            if (disconnected)
            {
                return;
            }
            disconnected = true;
            if (socket != null && socket.State == WebSocketState.Open && clientId != null)
            {
                var chat = ChatManager.GetChatManager();
                try
                {
                    await Send(new ChatDisconnectDictionary(chat.channel, clientId, new ChatDisconnect
                    {
                        operation = ChatConstants.Operations.disconnect,
                        alias = chat.GetAlias(),
                        chatId = chat.GetChatId(),
                        userId = chat.GetUserId(),
                        secureKey = chat.GetSecureKey()
                    }));
                }
                catch (Exception)
                {
                }
            }
            CloseSocket();
        }

        public void ClearMessageHandler()
        {
            chatListener = null;
            connectingChatListener = null;
            ChatManager.GetChatManager().ClearChatManager();
        }

        void CloseSocket()
        {
            cts?.Cancel();
            var closing = socket;
            socket = null;
            closing?.Dispose();
        }

        void ChatFailed(string message)
        {
            loadingDialog?.Dismiss();
            CloseSocket();
            var builder = AlertUtils.ShowAlert(this, ChatConstants.DisplayText.liveChat, message + " " + ChatConstants.DisplayText.tryAgain,
                ChatConstants.DisplayText.OK, () => Finish());
            builder.Create().Show();
        }

        Task Send(BaseChat message)
        {
            var bytes = Encoding.UTF8.GetBytes("[" + message.toJSON() + "]");
            return socket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, cts.Token);
        }

        async Task<List<JObject>> Receive()
        {
            var buffer = new byte[8192];
            var text = new StringBuilder();
            WebSocketReceiveResult result;
            do
            {
                result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), cts.Token);
                if (result.MessageType == WebSocketMessageType.Close)
                {
                    throw new WebSocketException(ChatConstants.DisplayText.chatDisconnected);
                }
                text.Append(Encoding.UTF8.GetString(buffer, 0, result.Count));
            }
            while (!result.EndOfMessage);

            var token = JToken.Parse(text.ToString());
            return token is JArray array ? array.OfType<JObject>().ToList() : new List<JObject> { (JObject)token };
        }
    }
}
