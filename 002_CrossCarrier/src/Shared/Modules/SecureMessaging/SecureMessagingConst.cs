/*
 * Defines the four mailbox folder types and maps each one to the folder name used by Mailbox
 * lookups.
 */
namespace CrossCarrier.Shared.Modules.SecureMessaging
{
    public static class SecureMessagingConst
    {
        public enum SecureMessagingFolderType
        {
            SecureMessagingFolderTypeInbox,
            SecureMessagingFolderTypeSent,
            SecureMessagingFolderTypeArchive,
            SecureMessagingFolderTypeFlagged,
        }

        /// <summary>
        /// Extension method: Inbox gives "inbox", Sent "sent", Archive "archive" and Flagged
        /// "starred", not "flagged". Any other value, such as a cast integer outside the enum,
        /// falls back to "inbox".
        /// </summary>
        public static string getName(this SecureMessagingFolderType input)
        {
            string result = "inbox";;

            if (input == SecureMessagingFolderType.SecureMessagingFolderTypeInbox)
            {
                result = "inbox";
            }
            else if (input == SecureMessagingFolderType.SecureMessagingFolderTypeSent)
            {
                result = "sent";
            }
            else if (input == SecureMessagingFolderType.SecureMessagingFolderTypeArchive)
            {
                result = "archive";
            }
            else if (input == SecureMessagingFolderType.SecureMessagingFolderTypeFlagged)
            {
                result = "starred";
            }

            return result;
        }
    }
}
