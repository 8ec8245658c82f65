/// <summary>
/// A listener on the Message bus: Message.Send calls RecvMsg with the id and the values sent.
/// </summary>
public interface IMessage
{
    void RecvMsg(int cmd, params object[] data);
}
