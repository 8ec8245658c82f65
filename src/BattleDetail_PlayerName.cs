/*
 * Scroll row naming one side of a battle report. SetData reads a WarInfoConfig, labels the role as
 * attacker or defender, and builds the name either from the monster data or from the attacker or
 * defender list at the config's current index. Clear hides the row and Dispose drops the config.
 */
using System;
using UnityEngine;

public class BattleDetail_PlayerName : ScrollItem {
    Transform trans;
    UILabel Lbl_Name;
    UILabel Lbl_Role;
    UIWidget widget;
    WarInfoConfig config;
    
    void Awake () {
        trans = transform;
        Lbl_Name = trans.Find("Lbl_Name").GetComponent<UILabel>();
        Lbl_Role = trans.Find("Lbl_Role").GetComponent<UILabel>();
        widget = GetComponent<UIWidget>();
    }
    
    public override void SetData (ScrollData data) {
        gameObject.SetActive(true);
        config = data.data as WarInfoConfig;
        PlayerInfo playerInfo = null;

        // Defender is the default role and is overwritten for attackers.
        Lbl_Role.text = LanguageManager.Instance.GetLanguage("Defencer");
        if (config.isAttacker) {
            Lbl_Role.text = LanguageManager.Instance.GetLanguage("Attacker");
        }

        // Monster sides end here: a dragon fight uses its monster name, and other monster fights
        // put the level into the MonsterTeamName text.
        if (config.isMonster) {
            if (config.data.Type == WarInfoType.FightDragon)
                Lbl_Name.text = config.data.monsterName;
            else
            {
                playerInfo = config.data.monsterList[config.currentIndex];
                Lbl_Name.text = string.Format(LanguageManager.Instance.GetLanguage("MonsterTeamName"),playerInfo.level);
            }
            
            return;
        }
        
        if (config.isAttacker) {
            playerInfo = config.data.AttackerList[config.currentIndex];
        }
        else {
            playerInfo = config.data.ArmyDefencerList[config.currentIndex];
        }

        // For monster revenge, the attacker's nickname is used as a language key. Otherwise a
        // nonempty alliance name is prefixed; for example, alliance A and nickname B give (A)B.
        if (config.data.Type == WarInfoType.MonsterRevenge && config.isAttacker) {
            Lbl_Name.text = LanguageManager.Instance.GetLanguage(playerInfo.NikeName);
        }
        else if (playerInfo.AllianceName != string.Empty) {
            Lbl_Name.text = string.Format("({0}){1}", playerInfo.AllianceName, playerInfo.NikeName);
        }
        else {
            Lbl_Name.text = playerInfo.NikeName;
        }
    }

    public override void Clear () {
        gameObject.SetActive(false);
        base.Clear();
    }

    public override void Dispose () {
        config = null;
        base.Dispose();
    }
}
