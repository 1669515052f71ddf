namespace CrossCarrier.Droid.ContactUs
{
	/// <summary>
	/// This interface gets the messages from the chat server
	/// </summary>
	internal interface ReceiveMessages
	{
		void receiveChatMessage(ChatAppMsgDTO msgDto);
		void updateTypingStatus(string txtStatus, string agenName);
		void updateReviewChatStatus();
	}

	/// <summary>
	/// Review chat when Chat is disconnected.
	/// </summary>
	internal interface ReviewChatWhenDisconnected 
	{
		void reviewChat();
	}
}
