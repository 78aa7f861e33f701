namespace Talrovel.Util.Communication
{
    /// <summary>
    /// Findet den <see cref="MessageSender"/> einer Anwendung.
    /// </summary>
    public class MsgSenderLocator
    {
        public MsgSenderLocator(MessageSender msgSender)
        {
            MsgSender = msgSender;
        }

        public MessageSender MsgSender { get; private set; }
    }
}
