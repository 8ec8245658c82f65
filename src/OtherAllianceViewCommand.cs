using System.Collections.Generic;
using Dragon;

/// <summary>
/// Routes the alliance looked up from the finder to the OtherAllianceView.
/// </summary>
public class OtherAllianceViewCommand : SimpleCommand
{
    public const string SHOW_OTHER_ALLIANCE = "Show_Other_Alliance";

    public override IList<string> ListNotificationInterests()
    {
        return new List<string> { SHOW_OTHER_ALLIANCE };
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {
            // Expects the AllianceInfo found.
            case SHOW_OTHER_ALLIANCE:
                (View as OtherAllianceView).ShowAlliance((AllianceInfo)args[0]);
                break;
        }
    }
}
