/*
 * A Unity screen for the defence wall with two tabs. The left tab shows the wall value, burning
 * and repair state, read from shared building data; a once-a-second timer (`SetData`) redraws it.
 * The right tab shows the wall's HP, damage reduction and garrison count, taken from server
 * responses. A second once-a-second timer (`TimerCallBack1`) counts down the HP-recovery or
 * broken-wall period and raises the displayed HP locally. Button handlers send client requests or
 * open cost and confirm dialogs. Two message handlers take in server results for garrison changes
 * and HP additions. Both timers and both message subscriptions are registered in `Enable` and
 * removed in `Dormancy`.
 */
using UnityEngine;
using static UnityEngine.Object;
using Dragon;
using System;
using System.Collections.Generic;

[UIAttribute(Layer = UILayer.Default, IsFull = false)]
public class CastleDefenceView : View, IMessage {

    private UIWidget redWidget;
    private UIWidget blueWidget;
    private UILabel numLab;
    private UILabel fireMsg;
    private UILabel normalMsg;

    private GameObject addDefence;
    private GameObject burning;

    private UILabel addDefenceDesc;
    private UILabel addDefenceMsg;
    private UILabel burningDesc;
    private UILabel outFireLab;
    private UISprite repairBtn;
    private UISprite outFireBtn;
    private GameObject Btn_Left;
    private GameObject Btn_Right;
    private GameObject LeftContainer;
    private GameObject RightContainer;
    private GameObject mBtn_LeftBg;
    private GameObject mBtn_RightBg;

    private UILabel mBtn_LeftLab;
    private UILabel mBtn_RightLab;

    private UILabel HpNum;
    private UILabel DamageReduction;
    private UILabel ResidentUnit;
    private UISlider uiSlider;
    private UIGrid uiGrid;
    private GameObject Btn_BuShu;
    /// <summary>
    /// Its entries are destroyed in `Dormancy`.
    /// </summary>
    private List<GameObject> lableList;
    /// <summary>
    /// Kept between activations so that `Enable` without arguments can redraw the garrison from the
    /// last list received.
    /// </summary>
    private List<Soldier> soldiersList;

    private GameObject mXiufuGameObject;
    private GameObject mJiasuGameObject;

    private UILabel Lab_AutoAddNum;
    private UILabel lab_AutoAddLab;
    private UILabel Lab_DefenceIsGood;
    /// <summary>
    /// The latest wall state from the server. Its `curhp`, `maxhp`, `endtime` and `breaktime` drive
    /// the right tab and the per-second countdown.
    /// </summary>
    private WallDefInfo wallinfo;

    /// <summary>
    /// The HP shown on the right tab. `TimerCallBack1` raises it every tick, separately from
    /// `wallinfo.curhp`, and a server response or `SetDefense` resets it to `curhp`.
    /// </summary>
    private long DefenceHp;
    private int timenum = 0;
    /// <summary>
    /// The id of the `SetData` timer, with -1 meaning none is registered. `Enable` checks it so
    /// that reopening the view does not add a second timer.
    /// </summary>
    private int timeId = -1;
    /// <summary>
    /// The id of the `TimerCallBack1` timer, with the same -1 convention. `UpdateTime` sets it and
    /// `Dormancy` clears it.
    /// </summary>
    private int TimeID = -1;

    /// <summary>
    /// Only looks up child widgets, fills static localized captions and wires click handlers.
    /// Data-driven text is filled later, in `Enable` and by the timers.
    /// </summary>
    protected override void Start() {
        UITexture BgTexture = GetChild("Top/Texture").GetComponent<UITexture>();
        BgTexture.mainTexture = Resources.Load<Texture2D>("Texture/jianzhuzhezhao");

        UILabel titleLab = GetChild("Top/Title/Label").GetComponent<UILabel>();
        titleLab.text = LanguageManager.Instance.GetLanguage("DEFENCEWALL");

        titleLab = GetChild("Bottom/Container/AddDefence/Title").GetComponent<UILabel>();
        titleLab.text = LanguageManager.Instance.GetLanguage("WallValueTitle");

        titleLab = GetChild("Bottom/Container/Burning/Title").GetComponent<UILabel>();
        titleLab.text = LanguageManager.Instance.GetLanguage("WallFrieTime");

        titleLab = GetChild("Bottom/Container/Burning/Msg").GetComponent<UILabel>();
        titleLab.text = LanguageManager.Instance.GetLanguage("DESTROYEDFIRE");

        titleLab = GetChild("Bottom/Container/AddDefence/RepairBtn/Label").GetComponent<UILabel>();
        titleLab.text = LanguageManager.Instance.GetLanguage("ADDDEFENCEWALL");

        titleLab = GetChild("Bottom/RightContainer/Lab_HpTip").GetComponent<UILabel>();
        titleLab.text = LanguageManager.Instance.GetLanguage("CastleHp");

        titleLab = GetChild("Bottom/RightContainer/Lab_Cut").GetComponent<UILabel>();
        titleLab.text = LanguageManager.Instance.GetLanguage("DamageReduction");

        titleLab = GetChild("Bottom/RightContainer/Spr_BG/Lab_Tip").GetComponent<UILabel>();
        titleLab.text = LanguageManager.Instance.GetLanguage("ResidentUnit");

        titleLab = GetChild("Bottom/RightContainer/Btn_Bushu/Label").GetComponent<UILabel>();
        titleLab.text = LanguageManager.Instance.GetLanguage("FDNF");

        lab_AutoAddLab = GetChild("Bottom/RightContainer/Spr_BG/Lab_AutoAddLab").GetComponent<UILabel>();
        Lab_AutoAddNum = GetChild("Bottom/RightContainer/Spr_BG/Lab_AutoAddNum").GetComponent<UILabel>();
        Lab_DefenceIsGood = GetChild("Bottom/RightContainer/Spr_BG/Lab_DefenceIsGood").GetComponent<UILabel>();

        redWidget = GetChild("Bottom/Container/Defence/RedBg").GetComponent<UIWidget>();
        blueWidget = GetChild("Bottom/Container/Defence/BlueBg").GetComponent<UIWidget>();
        numLab = GetChild("Bottom/Container/Defence/Num").GetComponent<UILabel>();

        fireMsg = GetChild("Bottom/Container/FireMsg").GetComponent<UILabel>();
        normalMsg = GetChild("Bottom/Container/NormalMsg").GetComponent<UILabel>();

        addDefence = GetChild("Bottom/Container/AddDefence");
        addDefenceDesc = GetChild("Bottom/Container/AddDefence/Desc").GetComponent<UILabel>();
        addDefenceMsg = GetChild("Bottom/Container/AddDefence/Msg").GetComponent<UILabel>();

        burning = GetChild("Bottom/Container/Burning");
        burningDesc = GetChild("Bottom/Container/Burning/Desc").GetComponent<UILabel>();
        outFireLab = GetChild("Bottom/Container/Burning/OutFireBtn/Label").GetComponent<UILabel>();

        HpNum = GetChild("Bottom/RightContainer/Lab_HPNum").GetComponent<UILabel>();
        DamageReduction = GetChild("Bottom/RightContainer/Lab_CutNum").GetComponent<UILabel>();
        ResidentUnit = GetChild("Bottom/RightContainer/Spr_BG/Lab_Num").GetComponent<UILabel>();
        uiSlider = GetChild("Bottom/RightContainer/Spr_BG/Slider_Bar").GetComponent<UISlider>();
        uiGrid = GetChild("Bottom/RightContainer/Spr_BG/Grid").GetComponent<UIGrid>();
        Btn_BuShu = GetChild("Bottom/RightContainer/Btn_Bushu").gameObject;
        mXiufuGameObject = GetChild("Bottom/RightContainer/Spr_xiufu").gameObject;
        mJiasuGameObject = GetChild("Bottom/RightContainer/Spr_jiasu").gameObject;
        UIEventListener.Get(Btn_BuShu).onClick = BuShuCallBack;
        GameObject go = GetChild("Bottom/Container/AddDefence/RepairBtn");
        repairBtn = go.GetComponent<UISprite>();
        UIEventListener.Get(go).onClick = OnClickRepair;

        go = GetChild("Bottom/Container/Burning/OutFireBtn");
        outFireBtn = go.GetComponent<UISprite>();
        UIEventListener.Get(go).onClick = OnClickOutFire;

        go = GetChild("Top/BackBtn");
        UIEventListener.Get(go).onClick = OnClickBack;

        Btn_Left = GetChild("Bottom/Btn_Left").gameObject;
        Btn_Right = GetChild("Bottom/Btn_Right").gameObject;
        LeftContainer = GetChild("Bottom/Container").gameObject;
        RightContainer = GetChild("Bottom/RightContainer").gameObject;
        mBtn_LeftBg = GetChild("Bottom/Btn_Left/Sprite").gameObject;
        mBtn_RightBg = GetChild("Bottom/Btn_Right/Sprite").gameObject;

        mBtn_LeftLab = GetChild("Bottom/Btn_Left/Label").GetComponent<UILabel>();
        mBtn_LeftLab.text = LanguageManager.Instance.GetLanguage("2");
        mBtn_RightLab = GetChild("Bottom/Btn_Right/Label").GetComponent<UILabel>();
        mBtn_RightLab.text = LanguageManager.Instance.GetLanguage("DEFENCEWALL");

        UIEventListener.Get(Btn_Left).onClick = LeftCallBack;
        UIEventListener.Get(Btn_Right).onClick = RightCallBack;
        UIEventListener.Get(mXiufuGameObject).onClick = XiufuCallBack;
        UIEventListener.Get(mJiasuGameObject).onClick = JiasuCallBack;

        lableList = new List<GameObject>();
    }

    /// <summary>
    /// Garrison changes are refused while `breaktime` is still in the future. This is the same
    /// condition that greys out this button in `TimerCallBack1`.
    /// </summary>
    void BuShuCallBack(GameObject go) {
        if (wallinfo.breaktime > DatabaseManager.SysTime) {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("DefenceIsClose"), 260);
        } else
            Client.Instance.ClientSender.SoldireNumReq(1, 0);
    }

    /// <summary>
    /// The right tab unlocks only when the defence building is at level 6 or above. Below that, an
    /// alert is shown and the tab state does not change.
    /// </summary>
    void RightCallBack(GameObject go) {
        var building = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.DefenseBuilding);

        if (building.Level >= 6) {
            RightContainer.SetActive(true);
            LeftContainer.SetActive(false);
            mBtn_LeftBg.SetActive(false);
            mBtn_RightBg.SetActive(true);
        } else
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("LockTip"), 260);
    }

    void LeftCallBack(GameObject go) {
        RightContainer.SetActive(false);
        LeftContainer.SetActive(true);
        mBtn_LeftBg.SetActive(true);
        mBtn_RightBg.SetActive(false);
    }

    /// <summary>
    /// Subscribes to both server responses, starts the left-tab timer and picks the opening tab.
    /// The left tab opens when `SiegeDataBase.isDefence` is set, and the right tab otherwise.
    /// </summary>
    protected override void Enable(params object[] data) {
        Message.instance.Add((int)MessageID.WallSoldiersSetRes, this);
        Message.instance.Add((int)MessageID.UserAddWallHpRes, this);

        if (timeId == -1)
            timeId = TimerManager.instance.Add(SetData, 1, int.MaxValue, true);


        if (DatabaseManager.SiegeDataBase.isDefence) {
            RightContainer.SetActive(false);
            LeftContainer.SetActive(true);
            mBtn_LeftBg.SetActive(true);
            mBtn_RightBg.SetActive(false);
        } else {
            RightContainer.SetActive(true);
            LeftContainer.SetActive(false);
            mBtn_LeftBg.SetActive(false);
            mBtn_RightBg.SetActive(true);

        }



        // A `UserWallSoldierInfoRes` passed as the first argument replaces the stored soldiers and
        // wall info. With no argument, the previous `soldiersList` and `wallinfo` are shown again.
        if (data.Length > 0) {
            UserWallSoldierInfoRes res = (UserWallSoldierInfoRes)data[0];
            soldiersList = res.soldiers;
            wallinfo = res.wallinfo;
            SetDefense(soldiersList); 

        } else {
            SetDefense(soldiersList);
        }

        UpdateTime();
    }

    /// <summary>
    /// Reverses `Enable`: it removes both message subscriptions and both timers and resets their
    /// ids to -1. It also clears `SiegeDataBase.isShow`.
    /// </summary>
    protected override void Dormancy() {
        DatabaseManager.SiegeDataBase.isShow = false;

        Message.instance.Remove((int)MessageID.WallSoldiersSetRes, this);
        Message.instance.Remove((int)MessageID.UserAddWallHpRes, this);

        TimerManager.instance.Remove(timeId);
        timeId = -1;

        for (int i = 0; i < lableList.Count; i++) {
            DestroyImmediate(lableList[i]);
        }

        TimerManager.instance.Remove(TimeID);
        TimeID = -1;
    }

    /// <summary>
    /// Fills the right tab from tech data, `wallinfo` and the given soldier list. The
    /// damage-reduction value comes from the tech entry of type 2, and only when a defence tower
    /// exists. If several such entries exist, the last one wins.
    /// </summary>
    void SetDefense(List<Soldier> list) {
        BuildingData bd = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.DefenseBuilding);

        UserBuildTechInfoRes infores = DatabaseManager.BuildingDatabase.info;
        long num = 0;
        int num1 = 0;
        for (int i = 0; i < infores.oneSkillInfo.Count; i++) {
            if (infores.oneSkillInfo[i].techType == 1) {
                var WallTechConfig1 = DatabaseManager.BuildingDatabase.GetWallTechConfig(infores.oneSkillInfo[i].techID);
                num = (long)(WallTechConfig1.param * 0.001f * bd.config.parameter[1]);
            } else if (infores.oneSkillInfo[i].techType == 2) {
                if (DatabaseManager.BuildingDatabase.HasBuilding(eBuildingType.DefenceTower)) {
                    var WallTechConfig1 = DatabaseManager.BuildingDatabase.GetWallTechConfig(infores.oneSkillInfo[i].techID);
                    num1 = WallTechConfig1.param;
                }
            }
        }


        // Resets the locally ticking HP to the server value before it is displayed.
        DefenceHp = wallinfo.curhp;
        HpNum.text = string.Format("[828282ff]{0}/{1}[-]", MathUtil.SetDiamondNum(wallinfo.curhp), MathUtil.SetDiamondNum(wallinfo.maxhp));
        // The tech parameter is read in tenths of a percent. For example, a parameter of 150
        // displays "15%".
        DamageReduction.text = (num1 * 0.1) + "%";
        int id = 0;
        // Adds up `soldier_num` over all entries. An empty list gives 0.
        for (int i = 0; i < list.Count; i++) {
            id += list[i].soldier_num;
        }

        uiGrid.repositionNow = true;
        uiGrid.Reposition();
        // `parameter[2]` of the defence-building config is the garrison capacity used here. For
        // example, 300 soldiers against a capacity of 1000 shows "300/1000".
        ResidentUnit.text = string.Format("{0}/{1}", MathUtil.SetDiamondNum(id), MathUtil.SetDiamondNum((int)bd.config.parameter[2]));

        // The slider's fill is the garrison divided by capacity. For example, 300 / 1000 gives
        // 0.3.
        uiSlider.value = (float)id / bd.config.parameter[2];
    }

    /// <summary>
    /// Runs every second to redraw the left tab. It does nothing until both the defence building
    /// and `castleDefenceData` exist. `parameter[0]` is the full wall value.
    /// </summary>
    private void SetData(int value) {
        WallStatus data = DatabaseManager.BuildingDatabase.castleDefenceData;
        BuildingData bd = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.DefenseBuilding);

        if (bd != null && data != null) {
            int num = (int)bd.config.parameter[0];
            // A negative wall value is shown as 0.
            numLab.text = string.Format(LanguageManager.Instance.GetLanguage("DEFENCENUM"), data.wallValue < 0 ? 0 : data.wallValue, num);

            // The damaged or burning panel appears when the wall is below full or still flagged as
            // burning. Otherwise the calm panel in the `else` branch is shown.
            if (data.wallValue < num || data.burning) {
                normalMsg.text = string.Empty;
                int systime = DatabaseManager.SysTime;

                // Burning is shown only while `endBurn` is still ahead of server time.
                if (data.burning && data.endBurn > systime) {
                    fireMsg.text = LanguageManager.Instance.GetLanguage("NOTFIRESTATE");
                    var str = LanguageManager.Instance.GetLanguage("WallFrieTime") + "\r\n";
                    str = str + TimerUtil.SecondsToFormatTime(data.endBurn - systime) + "\r\n";
                    str = str + LanguageManager.Instance.GetLanguage("WallFrieSpeed") + "\r\n";
                    str = str + string.Format(LanguageManager.Instance.GetLanguage("WallFrieSpeed1"), data.perDown);    
                    burningDesc.text = str;
                    outFireBtn.spriteName = "Btn_green";
                } else {
                    // When the flag is still set but `endBurn` has passed, the flag is cleared on
                    // the shared `WallStatus` object itself. Later ticks and `OnClickOutFire` then
                    // see it as not burning.
                    data.burning = false;
                    fireMsg.text = LanguageManager.Instance.GetLanguage("FIXWALL");
                    burningDesc.text = LanguageManager.Instance.GetLanguage("YOURWALLNOTFRIE");
                    outFireBtn.spriteName = "Btn_gray";
                }
                    

                // The red bar's width scales to 490 at a full wall. For example, a value of 250
                // out of 1000 gives (int)(0.25 * 490) = 122.
                redWidget.width = (int)(data.wallValue / (float)num * 490);


                redWidget.gameObject.SetActive(true);
                blueWidget.gameObject.SetActive(false);

                // While `modifyWall` is in the future, the remaining cooldown is shown instead of
                // the repair description.
                if (data.modifyWall > systime) {
                    addDefenceDesc.text = TimerUtil.SecondsToFormatTime(data.modifyWall - systime);
                    repairBtn.spriteName = "Btn_blue";
                } else {
                    addDefenceDesc.text = string.Format(LanguageManager.Instance.GetLanguage("ADDDEFENCE"), 1, LanguageManager.Instance.GetParameter("wallRepairTime"));
                    repairBtn.spriteName = "Btn_blue";
                }

                addDefenceMsg.text = string.Format(LanguageManager.Instance.GetLanguage("WallRepairAll"), LanguageManager.Instance.GetParameter("wallRepairValue"));
                outFireLab.text = LanguageManager.Instance.GetParameter("outfirePrice");

                addDefence.SetActive(true);
                burning.SetActive(true);

                // A full wall greys out the repair button, overriding the sprite set above.
                if (data.wallValue >= bd.config.parameter[0]) {
                    repairBtn.spriteName = "Btn_gray";
                }

            } else {
                normalMsg.text = LanguageManager.Instance.GetLanguage("NOTATK");
                fireMsg.text = string.Empty;

                redWidget.gameObject.SetActive(false);
                blueWidget.gameObject.SetActive(true);

                addDefence.SetActive(false);
                burning.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Extinguishing is allowed only while `burning` is set. The `outfirePrice` parameter is parsed
    /// as an integer and checked with `CheckUpDiamond` before the request is sent.
    /// </summary>
    void OnClickOutFire(GameObject obj) {
        WallStatus data = DatabaseManager.BuildingDatabase.castleDefenceData;

        if (data != null) {
            if (data.burning) {
                if (MathUtil.CheckUpDiamond(int.Parse(LanguageManager.Instance.GetParameter("outfirePrice")))) 
                    Client.Instance.ClientSender.SendOutFire(); //防御城墙灭火
            } else {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("DEFENCENOTFIRE"), 260);
            }
        }
    }

    /// <summary>
    /// A full wall shows an alert. While `modifyWall` has not passed, the repair is offered for the
    /// `wallRepairCost` currency and sends `SendModifyWall(1)`. Once it has passed, a plain confirm
    /// dialog sends `SendModifyWall(0)`.
    /// </summary>
    void OnClickRepair(GameObject obj) {
        WallStatus data = DatabaseManager.BuildingDatabase.castleDefenceData;
        BuildingData bd = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.DefenseBuilding);

        if (bd != null && data != null) {
            if (data.wallValue >= bd.config.parameter[0]) {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("DEFENCEFULL"), 260);
            } else {
                if (data.modifyWall >= DatabaseManager.SysTime) {
                    Action action = () => { Client.Instance.ClientSender.SendModifyWall(1);}; //防御城墙修补
                    int money = int.Parse(LanguageManager.Instance.GetParameter("wallRepairCost"));
                    string des = string.Format(LanguageManager.Instance.GetLanguage("IsWallRepairCost"), money);

                    UIManager.CostResTip(string.Empty, des, money, action, eProperty.Currency);
                } else {
                    string des = LanguageManager.Instance.GetLanguage("IsWallRepairAll");
                    UIManager.DialogCallBack callback = () => { Client.Instance.ClientSender.SendModifyWall(0); };
                    UIManager.Dialog(string.Empty, des, LanguageManager.Instance.GetLanguage("OK"), callback, true);
                }
            }
        }
    }

    void CallBack() {
        Client.Instance.ClientSender.SendModifyWall(1);
    }

    void OnClickBack(GameObject obj) {
        UIManager.Instance.HideView<CastleDefenceView>("CastleDefenceView");
        Message.instance.Send((int)MessageID.UpdateBuildingView, new object[] {});
        UIManager.Instance.ShowView<MainUIView>("MainUIView");
    }

    /// <summary>
    /// Handles the two subscribed server responses. A garrison response refreshes `wallinfo` and
    /// redraws the whole right tab. An HP response refreshes `wallinfo` and resets only the HP
    /// label and `DefenceHp`.
    /// </summary>
    public void RecvMsg(int cmd, params object[] data) {
        if (cmd == (int)MessageID.WallSoldiersSetRes) {
            UserResetBreakWallRes mUserResetBreakWallRes = (UserResetBreakWallRes)data[0];

            wallinfo = mUserResetBreakWallRes.wallinfo;
            SetDefense(mUserResetBreakWallRes.soldiers);

        } else if (cmd == (int)MessageID.UserAddWallHpRes) {
            UserAddWallHpRes mUserAddWallHpRes = (UserAddWallHpRes)data[0];

            wallinfo = mUserAddWallHpRes.wallinfo;
            DefenceHp = wallinfo.curhp;
            HpNum.text = string.Format("[828282ff]{0}/{1}[-]", DefenceHp, wallinfo.maxhp);

        }
    }

    /// <summary> 修复宝典 </summary>
    void XiufuCallBack(GameObject go) {
        // Holding the item leads to a confirm dialog that sends request type 2 with one of that
        // item (`callback`). Without it, a currency cost tip of 100 sends request type 1 with no
        // item (`action`).
        var hasItem = DatabaseManager.ItemDatabase.HasItem(1034301);

        if (hasItem) {
            string des = LanguageManager.Instance.GetLanguage("isRepair");
            UIManager.Dialog(string.Empty, des, LanguageManager.Instance.GetLanguage("OK"), callback, true);
        } else {
            string des = LanguageManager.Instance.GetLanguage("CastDiamondRepair");
            UIManager.CostResTip(string.Empty, des, 100, action, eProperty.Currency);
        }
    }

    void action() {
        Client.Instance.ClientSender.UserResetBreakWallReq(1, null);
    }

    void callback() {
        Client.Instance.ClientSender.UserResetBreakWallReq(2, NewItem(1034301, 1));
    }

    /// <summary>
    /// Opens the item acceleration view and sends it the remaining HP-recovery seconds, the end
    /// time and two actions. The first action sends `UserAddWallHpReq` type 2 with the chosen item
    /// and amount. The second sends type 1 with no item.
    /// </summary>
    void JiasuCallBack(GameObject go) {
        UIManager.Instance.ShowView("ItemAccView");
        Message.instance.Send((int)MessageID.HasItemAcc, new object[] {
            eAccType.DefenceHpAcc, 
            wallinfo.endtime - DatabaseManager.SysTime, 
            wallinfo.endtime, 
            new Action<int, int ,bool>((id , num , isfree) =>{
                Client.Instance.ClientSender.UserAddWallHpReq(2, NewItem(id, num));
            }),
            new Action<bool>(isfree => {
                Client.Instance.ClientSender.UserAddWallHpReq(1, null);
            })
        }); 
    }

    /// <summary>
    /// Starts the right-tab countdown once. The -1 check keeps repeated `Enable` calls from
    /// stacking timers.
    /// </summary>
    void UpdateTime() {
        if (TimeID == -1) {
            TimeID = TimerManager.instance.Add(TimerCallBack1, 1, int.MaxValue, true);
        }
    }

    /// <summary>
    /// Runs every second, with three states. Before `endtime`, the recovery countdown shows and
    /// displayed HP grows. Before `breaktime`, the broken countdown shows with HP 0. After both,
    /// the wall is reported as good. The first two states each show one of the two extra buttons.
    /// </summary>
    void TimerCallBack1(int value) {
        if (wallinfo.endtime >= DatabaseManager.SysTime) {
            lab_AutoAddLab.text = LanguageManager.Instance.GetLanguage("AutoAddHpLab");
            Lab_AutoAddNum.text = TimerUtil.SecondsToFormatDayTime(wallinfo.endtime - DatabaseManager.SysTime);
            Lab_DefenceIsGood.text = string.Empty;
            // Adds the `wallCure` parameter to the displayed HP each second while it is below
            // `maxhp`. Once it reaches or passes `maxhp`, later ticks hold it at `maxhp`.
            if (DefenceHp < wallinfo.maxhp) {
                timenum -= timenum;
                DefenceHp = DefenceHp + int.Parse(LanguageManager.Instance.GetParameter("wallCure"));
            } else if (DefenceHp >= wallinfo.maxhp) {
                timenum -= timenum;
                DefenceHp = wallinfo.maxhp;
            }
            HpNum.text = string.Format("[828282ff]{0}/{1}[-]", DefenceHp, wallinfo.maxhp);
            mXiufuGameObject.SetActive(false);
            mJiasuGameObject.SetActive(true);
        } else if (wallinfo.breaktime >= DatabaseManager.SysTime) {
            Lab_DefenceIsGood.text = string.Empty;
            lab_AutoAddLab.text = LanguageManager.Instance.GetLanguage("DefenceClose");
            Lab_AutoAddNum.text = TimerUtil.SecondsToFormatDayTime(wallinfo.breaktime - DatabaseManager.SysTime);
            HpNum.text = string.Format("[828282ff]{0}/{1}[-]", 0, wallinfo.maxhp);
            mXiufuGameObject.SetActive(true);
            mJiasuGameObject.SetActive(false);
            // Asks the server for fresh wall and soldier info in the second when `breaktime`
            // equals server time. This depends on a tick landing on exactly that second.
            if (wallinfo.breaktime == DatabaseManager.SysTime) {
                Client.Instance.ClientSender.UserWallSoldierInfoReq();
            }
        } else {
            lab_AutoAddLab.text = string.Empty;
            Lab_AutoAddNum.text = string.Empty;
            Lab_DefenceIsGood.text = LanguageManager.Instance.GetLanguage("DefenceIsGood");
            mXiufuGameObject.SetActive(false);
            mJiasuGameObject.SetActive(false);
        }
        // Greys out the garrison button under the same condition that `BuShuCallBack` uses to
        // refuse a change.
        Btn_BuShu.GetComponent<UISprite>().spriteName = wallinfo.breaktime > DatabaseManager.SysTime ? "Btn_gray" : "Btn_blue";
    }

    /// <summary>
    /// Builds the id/count pair that item-based wall requests carry.
    /// </summary>
    Item NewItem(int id, int num) {
        return new Item {
            item_id = id,
            item_num = num
        };
    }
}
