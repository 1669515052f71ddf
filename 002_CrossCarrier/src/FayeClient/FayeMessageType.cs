/*
 * Enumerations for chat: the kind of event a message carries, who sent it, and the connection
 * state. Each member has an explicit number, so integer values stay fixed.
 */
namespace FayeClient
{
	public enum FayeMessageType
	{
		CustomNotice             = 0,
		FileUpploaded            = 1,
		Message                  = 2,
		None                     = 3,
		ParticipantJoined        = 4,
		ParticipantLeft          = 5,
		TypingStarted            = 6,
		TypingStopped            = 7
	}

	public enum FayeMessagesFromType
	{
		Agent                    = 0,
		Client                   = 1,
		External                 = 2,
		None                     = 3
	}

	public enum ChatStatus
	{
		connecting = 0,
		connected  = 1,
		disconnected = 2
	}
}
