using System;
using System.Collections.Generic;

namespace CrossCarrier.Shared.Modules.SecureMessaging
{
    /// <summary>
    /// A folder of the mailbox: holds its messages, each message keeping a weak reference back to it.
    /// </summary>
    public class Folder
    {
        public string Name;

        public List<Message> Messages = new List<Message>();

        public void AddMessage(Message message)
        {
            Messages.Add(message);
            message.Folder = new WeakReference<Folder>(this);
        }

        public void RemoveMessage(Message message)
        {
            Messages.Remove(message);
            message.Folder = null;
        }
    }
}
