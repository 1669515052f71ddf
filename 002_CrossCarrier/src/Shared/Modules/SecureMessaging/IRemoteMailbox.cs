/*
 * A remote mailbox fetches messages and folders through callbacks: each call gets a result
 * delegate that receives the list and a failed delegate that receives a reason.
 */
using System.Collections.Generic;

namespace CrossCarrier.Shared.Modules.SecureMessaging
{
    public interface IRemoteMailbox
    {
        void GetMessages(MessageSyncResult result, MessageSyncFailed failed);

        void GetFolders(FolderSyncResult result, FolderSyncFailed failed);
    }

    public enum MessageType
    {
        MessageTypeSecureMessaging,
        MessageTypeVirtual
    }

    public delegate void MessageSyncResult(List<Message> messages);

    public delegate void MessageSyncFailed(string reason);
}
