using System;
using System.Collections.Generic;

using Newtonsoft.Json;

namespace FayeClient
{
    public static class ChatConstants
    {
        public static string successful = "successful";
        public static string clientId = "clientId";

        // Operations
        public static string metahandshake = "/meta/handshake";
        public static string metaconnect = "/meta/connect";
        public static string websocket = "websocket";

		//New Faye Socket
        public static string STAGE_ComtedWebsocket_URL = "wss://gateway-stage.example/api/omni/stage/genesys/cometd?access_token=";
		//New Faye Socket
        public static string DEV_ComtedWebsocket_URL = "ws://dev-chat-gateway.example:9090/genesys/cometd";
        public static string PROD_ComtedWebsocket_URL = "wss://gateway.example/api/omni/genesys/cometd?access_token=";

        public static string STAGE_Prechat_URL = "https://gateway-stage.example/api/omni/stage/genesys/1/service/DgtMemberPreChat";
        public static string PROD_Prechat_URL = "https://gateway.example/api/omni/genesys/1/service/DgtMemberPreChat";

        public static string PROD_Genesys_Channel = "/service/chatV2/MemberServices";
        public static string STAGE_Genesys_Channel = "/service/chatV2/MemberServices";
        public static string DEV_Genesys_Channel = "/service/chatV2/MemberServices";

        // All the operation you can call for chat
        public static class Operations
        {
            public static string requestChat = "requestChat";
            public static string sendMessage = "sendMessage";
            public static string disconnect = "disconnect";
            public static string startTyping = "startTyping";
            public static string stopTyping = "stopTyping";
        }

        // All the text used in the SDK
        public static class DisplayText
        {
            public static string thankYou = "";
            public static string locatingAgent = "Please wait while we try locating available agents...";
            public static string agentBeWithYouSoon = "Once connected, please stay active in the chat session so we can provide the assistance you need. If you become unresponsive for 2 minutes, the chat session will become disconnected and you would need to re-start your chat.";
            public static string chatFunctionality = "Chat Functionality";
            public static string chatHelpPauseChat = "Pause chat enables you to temporarily leave an active chat session and return to the same active chat";
            public static string pauseChatExplanation = "If you want to stay in chat but view something else on you’re device, you can pause the chat. If you do not return within 2 minutes, your chat session will be disconnected and you will need to start a new chat session. You will not be able to view the contents of the chat if disconnected.";
            public static string chatHelpStopChat = "Stop Chat enables you to permanently close and active chat session and leave the chat experience.";
            public static string closeChat = "Close chat";
            public static string reviewChat = "Review chat";
            public static string pauseChat = "Pause chat";
            public static string startNewChat = "Start new chat";
            public static string startANewChat = "Start a new chat";
            public static string backToCurrentChat = "Back to current chat";
            public static string backToChat = "Back to chat";
            public static string OK = "OK";
            public static string Back = "Back";
            public static string chatHelp = "Chat Help?";
            public static string chatHours = "Chat Hours";
			public static string progressLost = "Progress may be lost if you leave the chat now. What would you like to do?' or\u00A0'Are you sure you want to end the live chat?";

            // Chat messages
            public static string disconnectedMessage = "You have been disconnected from the chat.";
            public static string liveAgentConnectSoon = "A live agent will connect soon";
            public static string noActiveChat = "No active chat";
            public static string liveChat = "Live Chat";

            // Chat Notifications
            public static string notificationNewChat = "notificationNewChat";
            public static string notificationCloseChat = "notificationCloseChat";
            public static string notificationPauseChat = "notificationPauseChat";
            public static string notificationCriticalError = "notificationCriticalError";

            // Placeholder
            public static string messagePlaceholder = "Type your message...";

            // Error messages
            public static string tryAgain = "Please try again later.";
            public static string agentJoined = " Joined";

            public static string unableToConnect = "Unable to connect to Chat.";
            public static string chatDisconnected = "Chat has ended unexpectedly.";

            // Default alert strings
            public static string agentTyping = "Is typing...";

            public static string pleaseNote = "Please note: once a chat session has ended, you will not be able to view the contents of the chat";


            public static string close = "Close";
            public static string chatUnavailable = "Chat unavailable.";
            public static string cancel = "Cancel";
        }

        // Formatting
        public static class Formatting
        {

            public static string connectedTo = "You are connected to {0}";
        }


    }

    

    /// <summary>
    /// ChatManager is a singleton class which makes, manages, and ends chats
    /// </summary>
    public sealed class ChatManager
    {

        private static readonly ChatManager _instance = new ChatManager();

        public string url { get; set; }
        public string gsmName { get; set; }
		public Dictionary<string, string> userData;

        public string firstname { get; set; }
        public string lastname { get; set; }
        public string subject { get; set; }
        public string channel { get; set; }

        // FayeMessage array
        public List<FayeMessage> receivedMessages = new List<FayeMessage>();
        public List<MessageThread> messageThreads = new List<MessageThread>();


        /// <summary>
        /// Singleton contstructor for chat manager, can't call outside of class
        /// </summary>
        private ChatManager()
        {

        }

        /// <summary>
        /// Gets the instance of the Chat Manager, This is used for accessing any chat.
        /// </summary>
        /// <returns>ChatManager</returns>
        public static ChatManager GetChatManager()
        {
            return _instance;
        }

        /// <summary>
        /// Set up function, Should be called right after getting the instance of the ChatManager. 
        /// This method should be called right after you recieve the response from your Pre-chat API call.
        /// </summary>
        /// <param name="url">The websocket URL provided</param>
        /// <param name="gsmName">Logging of the GSM Name</param>
        /// <param name="firstname">First name</param>
        /// <param name="lastname">Last name</param>
        /// <param name="subject">subject query</param>
        /// <param name="channel">Channel name provided</param>
        public static void Setup(string url, string gsmName, string firstname, string lastname, string subject, string channel, Dictionary<string, string> userData)
        {
            _instance.url = url;
            _instance.gsmName = gsmName;
            _instance.firstname = firstname;
            _instance.lastname = lastname;
            _instance.subject = subject;
            _instance.channel = channel;
            _instance.userData = userData;

            _instance.receivedMessages = new List<FayeMessage>();
            _instance.messageThreads = new List<MessageThread>();
        }


        /// <summary>
        /// Takes a <c>FayeMessage</c> and adds it to the array when it gets a message
        /// </summary>
        /// <param name="message"><c>FayeMessage</c>. This is what you get your data from</param>
        public static void AddMessage(FayeMessage message)
        {
            _instance.receivedMessages.Add(message);
        }

        /// <summary>
        /// Gets the ChatId of the current chat
        /// This is used to send messages and closing the chat.
        /// 
        /// If the ChatID is empty then not chat was ever setup. 
        /// </summary>
        /// <returns></returns>
        public string GetChatId()
        {
            if (_instance.receivedMessages.Count == 0)
            {
                return string.Empty;
            }

            return _instance.receivedMessages[0].chatId;
        }

        /// <summary>
        /// Gets the User Id of the current chat
        /// This is used to send messages and closing the chat.
        /// 
        /// If the User Id is empty, the chat has not been setup yet.
        /// </summary>
        /// <returns></returns>
        public string GetUserId()
        {
            if (_instance.receivedMessages.Count == 0)
            {
                return string.Empty;
            }

            return _instance.receivedMessages[0].userId;
        }

        /// <summary>
        /// Gets the Secure key of the current chat
        /// This is used to send messages and closing the chat.
        /// 
        /// If the secure key is empty, the chat has not been setup yet.
        /// </summary>
        /// <returns></returns>
        public string GetSecureKey()
        {
            if (_instance.receivedMessages.Count == 0)
            {
                return string.Empty;
            }

            return _instance.receivedMessages[0].secureKey;
        }

        /// <summary>
        /// Gets the Alias of the current chat
        /// </summary>
        /// <returns></returns>
        public string GetAlias()
        {
            if (_instance.receivedMessages.Count == 0)
            {
                return string.Empty;
            }

            return _instance.receivedMessages[0].alias;
        }

        public void AddThreadMessage(string message, String sendingParty)
        {
            // Check for already having typing added
            if (sendingParty == "agentStartedTyping")
            {
                // Lets see if it has added this already
                if (messageThreads.FindAll(delegate (MessageThread obj) { return obj.sendingParty == "agentStartedTyping"; }).Count > 0)
                {
                    return;
                }
            }

            if (sendingParty == "agentStoppedTyping")
            {
                // Lets see if it has added this already
                if (messageThreads.FindAll(delegate (MessageThread obj) { return obj.sendingParty == "agentStartedTyping"; }).Count > 0)
                {
                    // Lets remove agentStartTyping
                    List<MessageThread> threads = messageThreads.FindAll(delegate (MessageThread obj) { return obj.sendingParty != "agentStartedTyping"; });
                    messageThreads.Clear();
                    messageThreads = threads;
                    return;
                }
            }


            MessageThread thread = new MessageThread();
            thread.date = DateTime.Now;
            thread.message = message;
            thread.sendingParty = sendingParty;

            messageThreads.Add(thread);
        }
        /// <summary>
        /// Clears the array of the ChatManager
        /// </summary>
        public void ClearMessageThreads()
        {
            _instance.messageThreads.Clear();
        }

        /// <summary>
        /// Gets the amount of messages that are in the manager
        /// </summary>
        /// <returns>int value, if NOT set up, it will return 0</returns>
        public int GetMessageThreadsCount()
        {
            return _instance.messageThreads.Count;
        }

        /// <summary>
        /// This will reset the chat manager and make sure everything is ready for a new setup
        /// </summary>
        public void ClearChatManager()
        {
            this.url = null;
            this.gsmName = null;
            this.firstname = null;
            this.lastname = null;
            this.subject = null;
            this.channel = null;
            this.messageThreads = null;
            this.receivedMessages = null;
            this.userData = null;

            this.receivedMessages = new List<FayeMessage>();
            this.messageThreads = new List<MessageThread>();
        }
    }

}
