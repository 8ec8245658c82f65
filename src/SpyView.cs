/*
 * Popup for scouting a world-map tile. Enable takes the tile coordinates, and SetData looks up the
 * tile to fill in the name, head or building sprite, coordinates, scouting price and travel time.
 * The scout button runs several checks before asking the server to send the scouting march.
 * SetData stores posX, posY and spyCost for OnClickSpy and SendSpy to read later, so it must run
 * before the button is used. SendSpy looks the tile up again rather than reusing the one shown.
 */
using UnityEngine;
using Dragon;

[UI(Layer = UILayer.Pupop)]
public class SpyView : View
{
    private GameObject headGo;
    private UISprite buildIcon;
    private GameObject mBtnBack;
    private GameObject mBtnSpy;
    private UILabel mLabPlayName;
    private UILabel mLabCoord;
    private UILabel mLabSpyCost;
    private UILabel mLabSpyTime;

    /// <summary>
    /// Tile coordinates from Enable, kept so the click handlers can look the tile up again.
    /// </summary>
    private int posX, posY;
    /// <summary>
    /// Price taken from the player's level config in SetData and compared with gold in OnClickSpy.
    /// </summary>
    private int spyCost;
    private TweenScale tweenScale;

    protected override void Start()
    {
        //初始化自身控件
        headGo = GetChild("Center/Icon");
        buildIcon = GetChild("Center/BuildShow").GetComponent<UISprite>();
        mBtnBack = GetChild("Top/Mask");
        mBtnSpy = GetChild("Center/Btn_Spy");
        mLabPlayName = GetChild("Center/Lab_Name").GetComponent<UILabel>();
        mLabCoord = GetChild("Center/Lab_Coord").GetComponent<UILabel>();
        mLabSpyCost = GetChild("Center/Value_SpyCost").GetComponent<UILabel>();
        mLabSpyTime = GetChild("Center/Value_SpyTime").GetComponent<UILabel>();
        //标签
        UILabel lab = GetChild("Center/Spr_Title/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("Spy");
        lab = GetChild("Center/Btn_Spy/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("Spy");
        lab = GetChild("Center/Lab_SpyCost").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("SpyCost");
        lab = GetChild("Center/Lab_SpyTime").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("SpyTime");

        //添加动画
        tweenScale = GetChild("Center").GetComponent<TweenScale>();

        UIEventListener.Get(mBtnBack).onClick = OnClickBack;
        UIEventListener.Get(mBtnSpy).onClick = OnClickSpy;

        base.Start();
    }

    protected override void Enable(params object[] data)
    {
        // Expects data[0] and data[1] to be boxed ints holding the tile's x and y.
        SetData((int)data[0],(int)data[1]);
        tweenScale.ResetToBeginning();
        tweenScale.PlayForward();
    }

    void SetData(int posX, int posY)
    {
        this.posX = posX;
        this.posY = posY;
        // Reset on every call because the siege-weapon branch switches to another atlas; without
        // this, an alliance tile shown afterwards would look for its sprite in the wrong atlas.
        buildIcon.atlas = ResourceManager.instance.GetAtlas("NMain3", "NMain3");
        MapData mapData = DatabaseManager.MapDatabase.GetMapData(posX, posY);
        if (mapData != null)
        {
            // Player and resource tiles show a head; alliance buildings show only the building
            // sprite; siege weapons keep the head object active and also show the sprite.
            headGo.SetActive(mapData.type != eMapType.Alliance);
            buildIcon.gameObject.SetActive(mapData.type == eMapType.Alliance || mapData.type == eMapType.SiegeWeapon);
            long uid = 0;
            int icon = 0;
            if (mapData.type == eMapType.User)
            {
                uid = mapData.mapUser.uid;
                icon = mapData.mapUser.icon;
                // If the owner has an alliance, its tag goes in front of the name: gname "ABC" and
                // nickname "Bob" give "(ABC)Bob".
                if(string.IsNullOrEmpty(mapData.mapUser.gid))
                {
                    mLabPlayName.text = mapData.mapUser.nickname;
                }
                else
                {
                    mLabPlayName.text = string.Format("({0}){1}", mapData.mapUser.gname, mapData.mapUser.nickname);
                }
                GameUtils.SetHead(icon, uid, headGo, 78, true, 100, 0, false);
            }
            else if (mapData.type == eMapType.Resource)
            {
                uid = mapData.mapRes.uid;
                icon = mapData.mapRes.icon;
                if (string.IsNullOrEmpty(mapData.mapRes.gid))
                {
                    mLabPlayName.text = mapData.mapRes.nickname;
                }
                else
                {
                    mLabPlayName.text = string.Format("({0}){1}", mapData.mapRes.gname, mapData.mapRes.nickname);
                }
                GameUtils.SetHead(icon, uid, headGo, 78, true, 0, 0, false);
            }
            else if (mapData.type == eMapType.Alliance)
            {
                ArtsConfig config = ConfigManager.Instance.GetConfig<ArtsConfig>(mapData.mapAlliance.config.res);
                if (config != null)
                {
                    buildIcon.spriteName = config.pathWithName;
                }
                mLabPlayName.text = mapData.mapAlliance.allianceName;
            }
            else if (mapData.type == eMapType.SiegeWeapon)
            {
                buildIcon.atlas = ResourceManager.instance.GetAtlas("NArmy", "NArmy");
                // The army config for the weapon's type supplies res2, which picks the art config
                // for the sprite.
                ArsenalModel data = DatabaseManager.ArmyDatabase.GetArmyCfgByType(mapData.mapSiegeWeaponData.type);
                ArtsConfig config = ConfigManager.Instance.GetConfig<ArtsConfig>(data.res2);
                if (config != null)
                {
                    buildIcon.spriteName = config.pathWithName;
                }
                mLabPlayName.text = GameUtils.BytesToString(mapData.mapSiegeWeaponData.playerInfo.nickname);
            }

            mLabCoord.text = string.Format("({0},{1})", mapData.posX,mapData.posY);
            // Cost and time are refreshed only when the tile exists; for a missing tile the labels
            // keep their last values.
            spyCost = DatabaseManager.PlayerDatabase.GetCurrentPlayExpCfg().spyPrice;
            mLabSpyCost.text = MathUtil.SetDiamondNum(spyCost);
            mLabSpyTime.text = TimerUtil.SecondsToFormatTime(GetSpyTime(mapData.posX,mapData.posY));
        }
    }

    /// <summary>
    /// Measures from the player's cross-server door on a cross-server map, otherwise from the
    /// player's own castle, to the target tile.
    /// </summary>
    int GetSpyTime(int posX,int posY)
    {
        Player player = DatabaseManager.PlayerDatabase.Player;
        int destX,destY;
        if (DatabaseManager.WorldMapDatabase.isCrossServer)
        {
            destX = player.crossDoor.x;
            destY = player.crossDoor.y;
        }
        else
        {
            destX = player.posX;
            destY = player.posY;
        }
        return MathUtil.BattleTime(destX, destY, posX, posY, 500);
    }
    
    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("SpyView");
    }

    /// <summary>
    /// Stops at once if IfBattleMengYouRes is true for the tile. Otherwise it either scouts or
    /// opens the shop, and hides this popup in both cases.
    /// </summary>
    void OnClickSpy(GameObject go)
    {
        if(DatabaseManager.MapDatabase.IfBattleMengYouRes(posX, posY))
        {
            return;
        }
        int gold1 = (int)DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
        if (gold1 >= spyCost)
        {
            Spy();
        }
        else
        {
            // Without enough gold, NumList is cleared and set to exactly the scouting price before
            // the quick shop opens.
            long num = spyCost;
            ShopItemDataBase.NumList.Clear();
            ShopItemDataBase.NumList[eProperty.Gold] = num;
            UIManager.Instance.ShowView("FastShopView", eShopType.FastShopGold, num, 0, true, false);
        }
        OnClickBack(null);
    }
    void Spy()
    {
        // If IsBattle returns false, the player gets an alert and nothing is sent.
        if (!DatabaseManager.BattleDatabase.IsBattle())
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("MapBattleLimit"), 260);
            return;
        }
        if (DatabaseManager.PlayerDatabase.IsPortect())
        {
            //提示：你处于保护状态，攻击其他玩家会将其打断。是否还要攻击？
            UIManager.Dialog(string.Empty, LanguageManager.Instance.GetLanguage("DefendBattleTips"), "OK",delegate()
            {
                DatabaseManager.PlayerDatabase.attTime = 0;
                SendSpy();
            },true);
        }
        else
        {
            SendSpy();
        }
    }

    /// <summary>
    /// Picks the target id and battle type by tile kind; alliance buildings keep uid 0, and
    /// resource tiles send ruid rather than the uid used for display.
    /// </summary>
    void SendSpy()
    {
        MapData mapData = DatabaseManager.MapDatabase.GetMapData(posX, posY);
        if (mapData != null)
        {
            long uid = 0;
            int attkType = 0;//战斗类型 2：城堡攻击  3：资源点攻击 8:联盟基础建筑
            if (mapData.type == eMapType.User)
            {
                uid = mapData.mapUser.uid;
                attkType = 2;
            }
            else if (mapData.type == eMapType.Resource)
            {
                uid = mapData.mapRes.ruid;
                attkType = 3;
            }
            else if (mapData.type == eMapType.Alliance)
            {
                attkType = 8;
            }
            else if (mapData.type == eMapType.SiegeWeapon)
            {
                uid = mapData.mapSiegeWeaponData.playerInfo.uid;
                attkType = 2;
            }
            Client.Instance.ClientSender.SendGoForBattle(mapData.mid, uid, null, attkType);
        }
    }
}
