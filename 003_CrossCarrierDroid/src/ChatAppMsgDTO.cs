/*
 * Holds one chat message: its text, whether it came from the agent or the user or is a typing
 * marker, and its display time as preformatted text. Values are set in the constructor and can be
 * replaced through the setter methods.
 */
using System;
namespace CrossCarrier.Droid
{
	public class ChatAppMsgDTO
    {
		String msgContent;
		MessageTypes msgType;
		String txtMsgTime;

		public ChatAppMsgDTO (MessageTypes msgType, String msgContent, String txtMsgTime)
        {
			this.msgType = msgType;
			this.msgContent = msgContent;
			this.txtMsgTime = txtMsgTime;
        }

		public String getMsgContent(){
			return msgContent;
        }

		public void setMsgContent(String msgContent){
			this.msgContent = msgContent;
        }

		public MessageTypes getType(){
			return msgType;
        }

		public void setType(MessageTypes msgType){
			this.msgType = msgType;
        }

		public String getMsgTimeStamp()
        {
			return txtMsgTime;
        }

		public void setMsgTimeStamp(String txtMsgTime)
        {
			this.txtMsgTime = txtMsgTime;
        }

		/// <summary>
		/// Only USER and AGENT are mapped to row layouts by the chat list adapter.
		/// </summary>
		public enum MessageTypes{
			AGENT = 0, USER = 1, TYPING = 2
        };
    }
}
