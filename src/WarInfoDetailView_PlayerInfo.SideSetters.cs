using UnityEngine;

/// <summary>
/// The side setters of the battle report's player block: each fills one side's labels, head and
/// position, and records the coordinates and server that a tap on the position jumps to.
/// </summary>
public partial class WarInfoDetailView_PlayerInfo
{
    /// <summary>
    /// A player side: head, "[alliance]name", castle position, server, power and the army rows
    /// (dispatched, dead, wounded, revived) from ArmyStatus. A null info hides the side.
    /// </summary>
    private void SetPlayerInfoShow(PlayerInfo info, PlayerLabelConfig labelConfig, ref Vector2 posXY, GameObject infoGo, GameObject imgPlayer, ref int zoneId)
    {
        if (info == null)
        {
            infoGo.SetActive(false);
            return;
        }
        infoGo.SetActive(true);
        imgPlayer.SetActive(true);
        GetMonsterIcon(imgPlayer).enabled = false;
        GameUtils.SetHead(info.IconCode, info.Uid, imgPlayer, 78);
        labelConfig.Lbl_PlayerName.text = GetShowName(info.AllianceName, info.NikeName);
        SetPosition(info, labelConfig, ref posXY, ref zoneId);
        labelConfig.Lbl_PlayerFight.text = string.Format("{0}: {1}", LanguageManager.Instance.GetLanguage("FIGHT"), MathUtil.SetDiamondNum(info.FightValue));
        SetAllInfo(labelConfig);
        SetArmyStatus(info, labelConfig);
    }

    /// <summary>
    /// The side that owns the siege weapon in a siege report: shown like a player, but with the
    /// siege icon in place of a head.
    /// </summary>
    private void SetDefSiegeInfo(PlayerInfo info, PlayerLabelConfig labelConfig, ref Vector2 posXY, GameObject infoGo, GameObject imgPlayer, ref int zoneId)
    {
        SetPlayerInfoShow(info, labelConfig, ref posXY, infoGo, imgPlayer, ref zoneId);
        if (info == null)
        {
            return;
        }
        imgPlayer.SetActive(false);
        UISprite monsterIcon = GetMonsterIcon(imgPlayer);
        monsterIcon.enabled = true;
        monsterIcon.atlas = ResourceManager.instance.GetAtlas("NIcon", "NIcon");
        monsterIcon.spriteName = "icon_siege";
    }

    /// <summary>
    /// The player side of a siege report: the player's own head and figures.
    /// </summary>
    private void SetPlayerSiegeInfo(PlayerInfo info, PlayerLabelConfig labelConfig, ref Vector2 posXY, GameObject infoGo, GameObject imgPlayer, ref int zoneId)
    {
        SetPlayerInfoShow(info, labelConfig, ref posXY, infoGo, imgPlayer, ref zoneId);
    }

    /// <summary>
    /// A monster side: the report's monster name and level with the monster's icon. Monsters have
    /// no server, so the jump stays on the current one.
    /// </summary>
    private void SetMonsterInfoShow(PlayerInfo info, PlayerLabelConfig labelConfig, GameObject infoGo, GameObject imgPlayer, ref Vector2 posXY)
    {
        if (info == null)
        {
            infoGo.SetActive(false);
            return;
        }
        infoGo.SetActive(true);
        imgPlayer.SetActive(false);
        UISprite monsterIcon = GetMonsterIcon(imgPlayer);
        monsterIcon.enabled = true;
        monsterIcon.atlas = ResourceManager.instance.GetAtlas("NIcon", "NIcon");
        MonsterConfig monsterConfig = config.data.monsterConfig;
        string name = config.data.monsterName;
        if (monsterConfig != null)
        {
            ArtsConfig art = ConfigManager.Instance.GetConfig<ArtsConfig>(monsterConfig.icon);
            monsterIcon.spriteName = art != null ? art.pathWithName : string.Empty;
            if (string.IsNullOrEmpty(name))
            {
                name = LanguageManager.Instance.GetLanguage(monsterConfig.name.ToString());
            }
        }
        labelConfig.Lbl_PlayerName.text = string.Format("{0} {1}{2}", name, LanguageManager.Instance.GetLanguage("LEVEL"), info.level);
        posXY = new Vector2(info.castlePosX, info.castlePosY);
        labelConfig.Lbl_PlayerCastlePos.text = string.Format("X:{0} Y:{1}", info.castlePosX, info.castlePosY);
        labelConfig.Lbl_ZoneId.text = string.Empty;
        labelConfig.Lbl_PlayerFight.text = string.Format("{0}: {1}", LanguageManager.Instance.GetLanguage("FIGHT"), MathUtil.SetDiamondNum(info.Height));
        SetAllInfo(labelConfig);
        SetArmyStatus(info, labelConfig);
    }

    /// <summary>
    /// The dragon side of a dragon fight: its nest position and the HP left after the fight. The
    /// army rows stay hidden (PlayerLabelConfig.SetConfig).
    /// </summary>
    private void SetDragonInfoShow(PlayerLabelConfig labelConfig, ref Vector2 posXY)
    {
        playerInfo2.SetActive(true);
        img_Player2.SetActive(false);
        icon_Monster2.enabled = true;
        icon_Monster2.spriteName = "icon_dragon";
        string name = string.IsNullOrEmpty(config.data.monsterName) ? LanguageManager.Instance.GetLanguage("GreatDragon") : config.data.monsterName;
        labelConfig.Lbl_PlayerName.text = name;
        posXY = new Vector2(config.data.nestPosX, config.data.nestPosY);
        labelConfig.Lbl_PlayerCastlePos.text = string.Format("X:{0} Y:{1}", config.data.nestPosX, config.data.nestPosY);
        labelConfig.Lbl_ZoneId.text = string.Empty;
        labelConfig.Lbl_PlayerFight.text = string.Empty;
        Lbl_DragonHPTitle.enabled = true;
        Lbl_DragonHPValue.enabled = true;
        Lbl_DragonHPValue.text = string.Format("{0}/{1}", config.data.dragonCurlHP, config.data.dragonOriginalHP);
    }

    private UISprite GetMonsterIcon(GameObject imgPlayer)
    {
        return imgPlayer == img_Player1 ? icon_Monster1 : icon_Monster2;
    }

    private string GetShowName(string allianceName, string name)
    {
        if (string.IsNullOrEmpty(allianceName))
        {
            return name;
        }
        return string.Format("[{0}]{1}", allianceName, name);
    }

    /// <summary>
    /// Records where a tap on the position jumps: the castle coordinates on the side's server.
    /// </summary>
    private void SetPosition(PlayerInfo info, PlayerLabelConfig labelConfig, ref Vector2 posXY, ref int zoneId)
    {
        posXY = new Vector2(info.castlePosX, info.castlePosY);
        zoneId = info.serverId;
        labelConfig.Lbl_PlayerCastlePos.text = string.Format("X:{0} Y:{1}", info.castlePosX, info.castlePosY);
        labelConfig.Lbl_ZoneId.text = info.serverId > 0 ? "#" + info.serverId % 10000 : string.Empty;
    }

    /// <summary>
    /// ArmyStatus holds the dispatched, dead, wounded and revived counts in that order; missing
    /// entries show 0.
    /// </summary>
    private void SetArmyStatus(PlayerInfo info, PlayerLabelConfig labelConfig)
    {
        var status = info.ArmyStatus;
        labelConfig.Lbl_DispatchValue.text = MathUtil.SetDiamondNum(GetStatus(status, 0));
        labelConfig.Lbl_DieValue.text = MathUtil.SetDiamondNum(GetStatus(status, 1));
        labelConfig.Lbl_HurtValue.text = MathUtil.SetDiamondNum(GetStatus(status, 2));
        labelConfig.Lbl_RevivalValue.text = MathUtil.SetDiamondNum(GetStatus(status, 3));
    }

    private int GetStatus(System.Collections.Generic.List<int> status, int index)
    {
        return status != null && index < status.Count ? status[index] : 0;
    }
}
