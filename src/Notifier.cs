/// <summary>
/// Forwards each notification name and its arguments to UIManager.Instance.SendNotification.
/// </summary>
public class Notifier : INotifier
{
    public void SendNotification(string notificationName, params object[] args)
    {
        UIManager.Instance.SendNotification(notificationName, args);
    }
}
