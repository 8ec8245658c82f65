/// <summary>
/// Sends a UI notification by name (Notifier hands it to UIManager).
/// </summary>
public interface INotifier
{
    void SendNotification(string notificationName, params object[] args);
}
