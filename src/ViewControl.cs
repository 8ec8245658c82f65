using System.Collections.Generic;

/// <summary>
/// Routes UI notifications by name to the commands of the views that listed an interest in them.
/// UIManager registers a view's command when it creates the view and removes it with the view.
/// </summary>
public class ViewControl
{
    public static readonly ViewControl Instance = new ViewControl();

    private Dictionary<string, List<ICommand>> commandDic;

    public ViewControl()
    {
        commandDic = new Dictionary<string, List<ICommand>>();
    }

    public void RegisterCommand(string notificationName, ICommand command)
    {
        List<ICommand> list;
        if (!commandDic.TryGetValue(notificationName, out list))
        {
            list = new List<ICommand>();
            commandDic.Add(notificationName, list);
        }
        if (!list.Contains(command))
        {
            list.Add(command);
        }
    }

    public void ExecuteCommand(string notificationName, params object[] args)
    {
        List<ICommand> list;
        if (commandDic.TryGetValue(notificationName, out list))
        {
            // A copy, so a command that removes itself while running does not break the loop.
            ICommand[] commands = list.ToArray();
            for (int i = 0; i < commands.Length; i++)
            {
                commands[i].Execute(notificationName, args);
            }
        }
    }

    public void RemoveCommand(ICommand command)
    {
        if (command == null)
        {
            return;
        }
        foreach (List<ICommand> list in commandDic.Values)
        {
            list.Remove(command);
        }
    }

    public void RemoveCommandAll()
    {
        commandDic.Clear();
    }
}
