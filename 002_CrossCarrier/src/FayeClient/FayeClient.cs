using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using System.Net.Http;
using ModernHttpClient;
using System.Threading;
using System.Net.Http.Headers;

namespace FayeClient
{
    #region FayeMessages - POJO's
    public class FayeMessage
    {
        public String alias { get; set; }

        public Boolean chatEnded { get; set; }

        public String chatId { get; set; }

        public int nextPosition { get; set; }


        public String secureKey { get; set; }

        public int statusCode { get; set; }

        public FayeMessages[] messages { get; set; }

        public String userId { get; set; }


        public Boolean hasMessages()
        {
            return messages.Length > 0;

        }


    }

    public class FayeMessages
    {
        public FayeMessagesFrom from { get; set; }

        public int index { get; set; }

        public string text { get; set; }

        public FayeMessageType type { get; set; }

        public long utcTime { get; set; }

        public Boolean isAgentMessage()
        {
            return from.type == FayeMessagesFromType.Agent;
        }

        public Boolean isClientMessage()
        {
            return from.type == FayeMessagesFromType.Client;
        }

        public Boolean isExternalMessage()
        {
            return from.type == FayeMessagesFromType.External;
        }

        public Boolean isQueueMessage()
        {
            return type == FayeMessageType.Message;
        }

        public Boolean isChatClosed(){
            if(string.IsNullOrEmpty(text))
            {
                return false;
            }else
            {
                return text.ToLower().Contains("closed");
            }

        }
    }

    public class FayeMessagesFrom
    {
        public string nickname { get; set; }

        public int participantId { get; set; }

        public FayeMessagesFromType type { get; set; }

        public FayeMessageType msgType { get; set; }

    }
    #endregion

    #region Chat Objects
    /// <summary>
    /// A POJO class that will turn your Object to JSON
    /// </summary>
    public class BaseChat
    {
        /// <summary>
        /// Convert the Object to string format
        /// </summary>
        /// <returns></returns>
        virtual public string toJSON()
        {
            return JsonConvert.SerializeObject(this);
        }
    }

    /// <summary>
    /// A POJO class that Handshake JSON object
    /// </summary>
    public class ChatHandshake : BaseChat
    {
        public string channel { get; set; }
        public string version { get; set; }
        public string minimumVersion { get; set; }
        public string[] supportedConnectionTypes { get; set; }

        public ChatHandshake()
        {
            this.channel = ChatConstants.metahandshake;
            this.version = "1.0";
            this.minimumVersion = "1.0beta";
            this.supportedConnectionTypes = new string[] { "long-polling", "callback-polling", "websocket" };


        }

        public override string toJSON()
        {
            return base.toJSON();
        }
    }

    /// <summary>
    /// A POJO class that Connect JSON object
    /// </summary>
    public class ChatConnect : BaseChat
    {
        public string channel { get; set; }
        public string clientId { get; set; }
        public string connectionType { get; set; }

        public Dictionary<string, int> advice { get; set; }

        public ChatConnect(string clientid)
        {
            this.channel = ChatConstants.metaconnect;
            this.clientId = clientid;
            this.connectionType = ChatConstants.websocket;
            var advice = new Dictionary<string, int>();
            advice.Add("timeout", 20);
            this.advice = advice;

        }

        public override string toJSON()
        {
            return base.toJSON();
        }
    }

    /// <summary>
    /// A POJO class that Opening a Chat JSON object
    /// </summary>
    public class ChatDictionary : BaseChat
    {
        public string channel { get; set; }
        public string clientId { get; set; }
        public ChatData data { get; set; }


        public ChatDictionary(string channel, string clientId, ChatData data)
        {
            this.channel = channel;
            this.clientId = clientId;
            this.data = data;
        }

        public override string toJSON()
        {
            return base.toJSON();
        }
    }

    /// <summary>
    /// Chat Disconnect POJO
    /// </summary>
    public class ChatDisconnectDictionary : BaseChat
    {
        public string channel { get; set; }
        public string clientId { get; set; }
        public ChatDisconnect data { get; set; }


        public ChatDisconnectDictionary(string channel, string clientId, ChatDisconnect chatDisconnect)
        {
            this.channel = channel;
            this.clientId = clientId;
            this.data = chatDisconnect;

        }

        public override string toJSON()
        {
            return base.toJSON();
        }
    }

    /// <summary>
    /// Chat Messages POJO
    /// </summary>
    public class ChatData
    {
        public string operation { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string subject { get; set; }
        public Dictionary<string, string> userData { get; set; }

        //chat restore/rejoin keys
        public string nickname { get; set; }


    }

    /// <summary>
    /// Chat Send Messages 
    /// </summary>
    public class ChatSendMessageDictionary : BaseChat
    {
        public string channel { get; set; }
        public string clientId { get; set; }
        public ChatSendMessage data { get; set; }


        public ChatSendMessageDictionary(string channel, string clientId, ChatSendMessage data)
        {
            this.channel = channel;
            this.clientId = clientId;
            this.data = data;
        }

        public override string toJSON()
        {
            return base.toJSON();
        }
    }

    /// <summary>
    /// Chat Send Message POJO
    /// </summary>
    public class ChatSendMessage
    {

        public string operation { get; set; }
        public string message { get; set; }
        public string chatId { get; set; }

        // NOTE: This is now USER ID of the FayeMessage
        public string userId { get; set; }
        public string secureKey { get; set; }
    }

    /// <summary>
    /// Chat Thread for arrays and object storage
    /// </summary>
    public class MessageThread
    {
        public DateTime date { get; set; }
        public string message { get; set; }
        public string sendingParty { get; set; }
    }


    /// <summary>
    /// Chat Disconnect POJO
    /// </summary>
    public class ChatDisconnect
    {
        public string operation { get; set; }
        public string alias { get; set; }
        public string chatId { get; set; }
        public string userId { get; set; }
        public string secureKey { get; set; }
    }

    #endregion
}
