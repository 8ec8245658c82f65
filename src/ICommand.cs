using System.Collections.Generic;

/// <summary>
/// A view's command (SimpleCommand): UIManager gives it its view and registers it with
/// ViewControl under every notification name it lists; ViewControl calls Execute for them.
/// </summary>
public interface ICommand
{
    void Execute(string notificationName, params object[] args);

    void SetView(View view);

    IList<string> ListNotificationInterests();
}
