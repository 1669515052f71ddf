/*
 * Applies user actions on messages to the local mailbox and, for secure-messaging messages only,
 * forwards the same action to a remote sync service. GetInstance creates a single shared instance
 * from the first arguments it is given. Each action changes local state first and then calls the
 * remote service, so the local copy is updated even for message types that are never sent
 * remotely.
 */
namespace CrossCarrier.Shared.Modules.SecureMessaging
{
    public class MailboxSyncService : IRemoteSyncService
    {
        /// <summary>
        /// Set once by GetInstance. For example, GetInstance(a, b) followed by GetInstance(c, d)
        /// returns the object built with a and b.
        /// </summary>
        private static MailboxSyncService instance;

        private readonly IRemoteMailbox remoteMailbox;
        private readonly IRemoteSyncService remoteSyncService;

        protected Mailbox mailbox;

        public event RemoteMailboxSyncCompleted RemoteMailboxSyncCompletedEvent;
        public event RemoteMailboxSyncFailed RemoteMailboxSyncFailedEvent;

        public MailboxSyncService()
        {
        }

        public static MailboxSyncService GetInstance(IRemoteMailbox remoteMailbox, IRemoteSyncService remoteSyncService)
        {
            if (instance == null)
            {
                instance = new MailboxSyncService(remoteMailbox, remoteSyncService);
            }

            return instance;
        }

        MailboxSyncService(IRemoteMailbox remoteMailbox, IRemoteSyncService remoteSyncService)
        {
            // The mailbox starts as null here; GetMailbox returns whatever this field holds.
            mailbox = null;
            this.remoteMailbox = remoteMailbox;
            this.remoteSyncService = remoteSyncService;
        }

        public virtual void SyncRemoteMailbox(IRemoteMailbox remoteMailbox, RemoteMailboxSyncCompleted completedDelegate, RemoteMailboxSyncFailed failedDelegate)
        {
        }

        public virtual void UpdateReadStatus(Message message, bool status)
        {
            // For secure-messaging messages, SetIsRead already writes the flag to the remote
            // message object; the remote service call below then passes the change on.
            message.SetIsRead(status);
            if (message.MessageType == MessageType.MessageTypeSecureMessaging)
            {
                this.remoteSyncService.UpdateReadStatus(message, status);
            }
        }

        public virtual void UpdateStarredStatus(Message message, bool status)
        {
            message.SetIsStarred(status);
            if (message.MessageType == MessageType.MessageTypeSecureMessaging)
            {
                this.remoteSyncService.UpdateStarredStatus(message, status);
            }
        }

        /// <summary>
        /// Deleting does not remove the message: it moves it to the folder named "archive" through
        /// MoveMessage, so the remote service sees a move.
        /// </summary>
        public virtual void DeleteMessage(Message message)
        {
            Folder archive = mailbox.GetFolderWithName(SecureMessagingConst.SecureMessagingFolderType.SecureMessagingFolderTypeArchive.getName());
            MoveMessage(message, archive);
        }

        public virtual void MoveMessage(Message message, Folder folderTo)
        {
            mailbox.MoveMessageToFolder(message, folderTo);
            if (message.MessageType == MessageType.MessageTypeSecureMessaging)
            {
                this.remoteSyncService.MoveMessage(message, folderTo);
            }
        }

        public Mailbox GetMailbox()
        {
            return mailbox;
        }
    }
}
