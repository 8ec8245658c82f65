/*
 * Fills the RankboardView in View with either a player ranking or an alliance ranking, each
 * arriving as a list plus extra values in args.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Dragon;

public class RankboardViewCommand : SimpleCommand
{
    #region 命令

    public const string RECIEVE_PERSON_RANKLIST = "RECIEVE_PERSON_RANKLIST";
    public const string RECIEVE_ALLIANCE_RANKLIST = "RECIEVE_ALLIANCE_RANKLIST";
    #endregion

    public override IList<string> ListNotificationInterests()
    {
        return new List<string> {
			
             RECIEVE_PERSON_RANKLIST,
             RECIEVE_ALLIANCE_RANKLIST
		};
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {
            // Expects a List<RankUser> followed by three boxed ints.
            case RECIEVE_PERSON_RANKLIST:
                (View as RankboardView).SetPersonScrollData((List<RankUser>)args[0], (int)args[1], (int)args[2], (int)args[3]);
                break;

            // Expects a List<RankAlliance>, a single RankAlliance and one boxed int.
            case RECIEVE_ALLIANCE_RANKLIST:
                (View as RankboardView).SetAllianceScrollData((List<RankAlliance>)args[0], (RankAlliance)args[1], (int)args[2]);
                break;
        }
    }
}
