/*
 * Registers for the level-up notification, whose value is "LevelUp", but its case in Execute does
 * nothing: it reads no args and never touches the view.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;

public class ThaneLevelUpRewardViewCommand : SimpleCommand
{
    #region 命令 
    
    public const string PLAYER_LEVEL_UP = "LevelUp";
    #endregion 

    public override IList<string> ListNotificationInterests()
    {
        return new List<string> {

            PLAYER_LEVEL_UP
		};
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {            
            case PLAYER_LEVEL_UP:
                break;
        }
    }
}
