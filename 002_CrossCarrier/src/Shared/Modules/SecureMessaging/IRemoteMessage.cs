/*
 * Get and set pairs for a message's remote date, starred flag and read flag.
 */
using System;

namespace CrossCarrier.Shared.Modules.SecureMessaging
{
    public interface IRemoteMessage
    {
        DateTime GetRemoteDate();
        void SetRemoteDate(DateTime date);

        bool GetRemoteIsStarred();
        void SetRemoteIsStarred(bool isStarred);

        bool GetRemoteIsRead();
        void SetRemoteIsRead(bool isStarred);
    }
}
