using System.Collections.Generic;
using CrossCarrier.Droid.ContactUs;

namespace CrossCarrier.Droid.Adapters
{
    // The messages shown while a chat connects (ShowConnectingChatFragment): the chat's own message rows.
    public class ConnectingChatAdapter : ChatRecyclerViewAdapter
    {
        public ConnectingChatAdapter(InitChatScreenActivity activity, List<ChatAppMsgDTO> messages) : base(activity, messages)
        {
        }
    }
}
