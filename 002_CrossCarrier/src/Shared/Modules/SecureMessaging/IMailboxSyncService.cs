/*
 * Syncs a remote mailbox and pushes per-message changes: read, starred, delete, and move to a
 * folder. Sync results arrive through the completed delegate, or through the failed delegate with
 * a reason string.
 */
namespace CrossCarrier.Shared.Modules.SecureMessaging
{
    public interface IRemoteSyncService
    {
        void SyncRemoteMailbox(IRemoteMailbox remoteMailbox, RemoteMailboxSyncCompleted completedDelegate,
                               RemoteMailboxSyncFailed failedDelegate);

        void UpdateReadStatus(Message message, bool status);
        void UpdateStarredStatus(Message message, bool status);
        void DeleteMessage(Message message);
        void MoveMessage(Message message, Folder folderTo);
    }

    public delegate void RemoteMailboxSyncCompleted(Mailbox mailbox);

    public delegate void RemoteMailboxSyncFailed(string reason);
}
