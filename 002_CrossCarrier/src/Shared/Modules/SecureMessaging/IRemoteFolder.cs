/*
 * Folder sort order, folder kind (remote or one of two virtual views), and callbacks for folder
 * sync success or failure.
 */
using System.Collections.Generic;

namespace CrossCarrier.Shared.Modules.SecureMessaging
{
    public enum FolderSortType
    {
        FolderSortTypeAsc,
        FolderSortTypeDesc,
    }

    public enum FolderType
    {
        FolderTypeRemote,
        FolderTypeVirtualNotifications,
        FolderTypeVirtualStarred
    }

    public delegate void FolderSyncResult(List<Folder> folders);
    public delegate void FolderSyncFailed(string reason);
}
