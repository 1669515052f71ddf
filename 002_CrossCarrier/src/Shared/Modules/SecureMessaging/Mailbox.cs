/*
 * Holds a mailbox's folders and finds them by name regardless of case, so folder-type lookups go
 * through the lowercase names produced by getName. Adding or moving a message goes through the
 * target folder's own methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CrossCarrier.Shared.Modules.SecureMessaging
{
    public class Mailbox
    {
        public List<Folder> Folders;

        public Mailbox()
        {
        }

        public Folder GetFolderWithName(string name)
        {
            // Both sides are lowered, so "Inbox" matches "inbox"; FirstOrDefault gives null when
            // no folder matches.
            return Folders.FirstOrDefault(f => f.Name.ToLower().Equals(name.ToLower()));
        }

        public Folder GetFolderWithType(SecureMessagingConst.SecureMessagingFolderType type)
        {
            return GetFolderWithName(type.getName());
        }

        public void AddMessageToFolderWithName(Message message, string folderName)
        {
            Folder folder = GetFolderWithName(folderName);
            if (folder != null)
            {
                folder.AddMessage(message);
            }
        }

        public void MoveMessageToFolder(Message message, Folder folder)
        {
            Folder oldFolder;
            // The move happens only while the message's weakly held current folder is still alive;
            // otherwise the call does nothing.
            if (message.Folder.TryGetTarget(out oldFolder))
            {
                oldFolder.RemoveMessage(message);
                folder.AddMessage(message);
            }
        }
    }
}
