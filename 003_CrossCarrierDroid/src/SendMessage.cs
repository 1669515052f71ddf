/*
 * Outgoing chat contract: send a text message or signal that typing started.
 */
namespace CrossCarrier.Droid
{
    internal interface SendMessage
    {
        void sendMessage(string txtMsg);
        void startTyping();
    }
}
