/*
 * Base command tied to one View. Subclasses must override Execute and ListNotificationInterests,
 * because the base versions throw NotImplementedException.
 */
using System;
using System.Collections.Generic;

public class SimpleCommand : Notifier, ICommand
{
    protected View View { get; private set; }

    public virtual void Execute(string notificationName, params object[] args)
    {
        throw new NotImplementedException();
    }

    public void SetView(View view)
    {
        View = view;
    }

    public virtual IList<string> ListNotificationInterests()
    {
        throw new NotImplementedException();
    }
}
