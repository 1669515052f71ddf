/*
 * Wraps one message with date, starred and read state whose source depends on MessageType. For
 * secure-messaging messages the getters read from the remote message object, and the setters write
 * to it as well as to the local fields. Other types use only the local fields. The containing
 * folder is held by a weak reference.
 */
using System;

namespace CrossCarrier.Shared.Modules.SecureMessaging
{
    public class Message
    {
        /// <summary>
        /// A weak reference lets a folder be collected even while its messages still point back to
        /// it, so callers must check TryGetTarget.
        /// </summary>
        WeakReference<Folder> mFolder;
        public WeakReference<Folder> Folder
        {
            get
            {
                return mFolder;
            }
            set
            {
                mFolder = value;
            }
        }

        DateTime date;
        bool isStarred;
        bool isRead;

        public IRemoteMessage RemoteMessage;

        public MessageType MessageType;

        public Message(IRemoteMessage remoteMessage)
        {
            RemoteMessage = remoteMessage;
        }

        public DateTime GetDate()
        {
            if (MessageType == MessageType.MessageTypeSecureMessaging)
            {
                return RemoteMessage.GetRemoteDate();
            }
            return date;
        }

        public void SetDate(DateTime date)
        {
            if (MessageType == MessageType.MessageTypeSecureMessaging)
            {
                RemoteMessage.SetRemoteDate(date);
            }
            // The local field is written for every type, so it holds the last value set even when
            // reads come from the remote message.
            this.date = date;
        }

        public bool GetIsStarred()
        {
            if (MessageType == MessageType.MessageTypeSecureMessaging)
            {
                return this.RemoteMessage.GetRemoteIsStarred();
            }
            return isStarred;
        }

        public void SetIsStarred(bool isStarred)
        {
            if (MessageType == MessageType.MessageTypeSecureMessaging)
            {
                this.RemoteMessage.SetRemoteIsStarred(isStarred);
            }
            this.isStarred = isStarred;
        }

        public bool GetIsRead()
        {
            if (MessageType == MessageType.MessageTypeSecureMessaging)
            {
                return RemoteMessage.GetRemoteIsRead();
            }
            return isRead;
        }

        public void SetIsRead(bool isRead)
        {
            if (MessageType == MessageType.MessageTypeSecureMessaging)
            {
                RemoteMessage.SetRemoteIsRead(isRead);
            }
            this.isRead = isRead;
        }
    }
}
