using UnityEngine;
using System.Collections.Generic;
using Dragon;

/// <summary>
/// The march set-up: the idle soldiers, how many of each go (a count per row, or the quick select
/// that fills the march up to its limit), the march time to the target and the button that sends
/// the march. Enable takes the target x and y, the title, the BattleType, then by type: the soldier
/// limit (AllianceBuild, ArmyHelp), the soldier limit and the rally time (ArmyMass), or the soldier
/// limit, rally id and leader uid (ArmyMassJoin).
/// </summary>
[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class BattleView : View
{
    private UILabel _LabPanelTitle;
    private UILabel _LabArmyTitle;
    private UIGrid _GridArmy;
    private UILabel _LabNoArmy;
    private UILabel _LabBtnTime;
    private UISprite _BtnSprite;

    private int posX;
    private int posY;
    private BattleType battleType;
    private int maxArmyNum;
    private int massTime;
    private byte[] gatherId;
    private long gatherUid;

    private readonly List<ArmyData> armys = new List<ArmyData>();
    private readonly List<UIInput> inputs = new List<UIInput>();
    private readonly List<UISlider> sliders = new List<UISlider>();
    private readonly List<int> useNums = new List<int>();
    private int nowArmyNum;

    protected override void Start()
    {
        _LabPanelTitle = GetChild("Top/Title").GetComponent<UILabel>();
        _LabArmyTitle = GetChild("Top/TopArmy/Label").GetComponent<UILabel>();
        _GridArmy = GetChild("Top/ArmyScroll/ArmyGrid").GetComponent<UIGrid>();
        _LabNoArmy = GetChild("Center/MsgLabArmy").GetComponent<UILabel>();
        _LabNoArmy.text = LanguageManager.Instance.GetLanguage("BattleNoArmy");
        _LabBtnTime = GetChild("Bottom/TimeLabel").GetComponent<UILabel>();
        _BtnSprite = GetChild("Bottom/BattleBtn").GetComponent<UISprite>();
        GetChild("Bottom/BattleBtn/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("MapOperateAttack");
        GetChild("Bottom/QuickSelectBtn/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("QuickSelect");
        UIEventListener.Get(GetChild("Top/BackBtn")).onClick = OnClickBtnback;
        UIEventListener.Get(GetChild("Bottom/BattleBtn")).onClick = OnClickDeployBtn;
        UIEventListener.Get(GetChild("Bottom/QuickSelectBtn")).onClick = OnClickQuickSelect;
    }

    protected override void Enable(params object[] data)
    {
        posX = (int)data[0];
        posY = (int)data[1];
        _LabPanelTitle.text = (string)data[2];
        battleType = (BattleType)data[3];
        int outOriginal, outAdd;
        bool isShowRed;
        PlayerNumerical.instance.GetMaxMarchNum(out outOriginal, out outAdd, out isShowRed);
        maxArmyNum = outOriginal + outAdd;
        if (data.Length > 4 && (battleType == BattleType.AllianceBuild || battleType == BattleType.ArmyHelp
            || battleType == BattleType.ArmyMass || battleType == BattleType.ArmyMassJoin))
        {
            maxArmyNum = Mathf.Min(maxArmyNum, (int)data[4]);
        }
        massTime = battleType == BattleType.ArmyMass && data.Length > 5 ? (int)data[5] : 0;
        gatherId = battleType == BattleType.ArmyMassJoin && data.Length > 6 ? (byte[])data[5] : null;
        gatherUid = battleType == BattleType.ArmyMassJoin && data.Length > 6 ? (long)data[6] : 0;
        SetArmyData();
    }

    protected override void Dormancy()
    {
        RemoveBattleItem();
    }

    /// <summary>
    /// One row per idle soldier type (named Army + its type), every count 0, then the quick select.
    /// </summary>
    private void SetArmyData()
    {
        RemoveBattleItem();
        foreach (ArmyData army in DatabaseManager.ArmyDatabase.GetIdleArmys())
        {
            if (army.Number <= 0 || DatabaseManager.ArmyDatabase.ArmyIsSiege(army.config))
            {
                continue;
            }
            GameObject row = PoolManager.Instance.GetAtPool("View", "BattleItem", _GridArmy.transform);
            row.name = "Army" + (int)army.ArmyType;
            row.transform.Find("Info").GetComponent<UILabel>().text = string.Format("[FFFFFF]{0}[-] [00FF00]Lv.{1}[-]", army.Name, army.config.level);
            row.transform.Find("Have").GetComponent<UILabel>().text = army.Number.ToString();
            UIInput input = row.transform.Find("Num").GetComponent<UIInput>();
            int index = inputs.Count;
            armys.Add(army);
            inputs.Add(input);
            useNums.Add(0);
            input.value = "0";
            EventDelegate.Add(input.onChange, () => NumChange(index));
            // The slider holds the share of the idle soldiers sent; it and -/+ go through the count typed.
            sliders.Add(row.transform.Find("Progress").GetComponent<UISlider>());
            EventDelegate.Add(sliders[index].onChange, () => input.value = Mathf.RoundToInt(sliders[index].value * army.Number).ToString());
            UIEventListener.Get(row.transform.Find("Progress/Plus").gameObject).onClick = go => input.value = (useNums[index] + 1).ToString();
            UIEventListener.Get(row.transform.Find("Progress/Subtract").gameObject).onClick = go => input.value = (useNums[index] - 1).ToString();
        }
        _GridArmy.Reposition();
        _LabNoArmy.gameObject.SetActive(armys.Count == 0);
        QuickSelectMaxArmy();
    }

    private void RemoveBattleItem()
    {
        for (int i = 0; i < inputs.Count; i++)
        {
            inputs[i].onChange.Clear();
            sliders[i].onChange.Clear();
            // BattleSiegeView and GoOutView take the pooled rows as fresh copies: no count held, the copy's name.
            GameObject row = inputs[i].transform.parent.gameObject;
            row.name = "BattleItem(Clone)";
            row.transform.Find("Have").GetComponent<UILabel>().text = string.Empty;
            PoolManager.Instance.AddToPool("BattleItem", row);
        }
        armys.Clear();
        inputs.Clear();
        sliders.Clear();
        useNums.Clear();
    }

    /// <summary>
    /// Fills the rows in order until the march limit is spent.
    /// </summary>
    private void QuickSelectMaxArmy()
    {
        int left = maxArmyNum;
        for (int i = 0; i < armys.Count; i++)
        {
            useNums[i] = Mathf.Min(left, armys[i].Number);
            left -= useNums[i];
            inputs[i].value = useNums[i].ToString();
        }
        OnChange();
    }

    /// <summary>
    /// A count typed in a row: a number, from 0 to the soldiers idle and to what the march limit leaves.
    /// </summary>
    private void NumChange(int index)
    {
        int value;
        int.TryParse(inputs[index].value, out value);
        int others = nowArmyNum - useNums[index];
        value = Mathf.Clamp(value, 0, Mathf.Min(armys[index].Number, maxArmyNum - others));
        useNums[index] = value;
        if (inputs[index].value != value.ToString())
        {
            inputs[index].value = value.ToString();
        }
        OnChange();
    }

    /// <summary>
    /// The count against the limit, and the march time at the speed of the slowest soldier sent.
    /// </summary>
    private void OnChange()
    {
        nowArmyNum = 0;
        int minSpeed = int.MaxValue;
        for (int i = 0; i < armys.Count; i++)
        {
            nowArmyNum += useNums[i];
            sliders[i].value = (float)useNums[i] / armys[i].Number;
            if (useNums[i] > 0 && armys[i].config.speed < minSpeed)
            {
                minSpeed = armys[i].config.speed;
            }
        }
        _LabArmyTitle.text = string.Format("{0}/{1}", nowArmyNum, maxArmyNum);
        int second = 0;
        if (minSpeed != int.MaxValue)
        {
            bool isShow;
            minSpeed += Mathf.RoundToInt(minSpeed * PlayerNumerical.instance.GetMarchSpeed(out isShow));
            Player player = DatabaseManager.PlayerDatabase.Player;
            second = MathUtil.BattleTime(player.posX, player.posY, posX, posY, minSpeed);
        }
        _LabBtnTime.text = TimerUtil.SecondsToFormatTime(second);
        _BtnSprite.spriteName = DatabaseManager.BattleDatabase.IsBattle() && nowArmyNum > 0 ? "Btn_blue" : "Btn_gray";
    }

    private void OnClickQuickSelect(GameObject go)
    {
        QuickSelectMaxArmy();
    }

    private void OnClickBtnback(GameObject go)
    {
        // On the world map Back goes to the map under it (UIManager.Back, the phone's back key, would
        // leave the map for the city).
        if (GameMain.instance.fsm.State == 3)
        {
            UIManager.Instance.HideView("BattleView");
            UIManager.Instance.ShowView("MainUIView");
            return;
        }
        UIManager.Instance.Back();
    }

    private void OnClickDeployBtn(GameObject go)
    {
        if (battleType != BattleType.BlackDoor && !DatabaseManager.BattleDatabase.IsBattle())
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("MapBattleLimit"), 260);
            return;
        }
        if (nowArmyNum <= 0)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("BattleNoArmy"), 260);
            return;
        }
        if (battleType == BattleType.Battle && DatabaseManager.PlayerDatabase.IsPortect())
        {
            UIManager.Dialog(string.Empty, LanguageManager.Instance.GetLanguage("DefendBattleTips"), "OK", () =>
            {
                DatabaseManager.PlayerDatabase.attTime = 0;
                SendBattle();
            });
        }
        else
        {
            SendBattle();
        }
    }

    /// <summary>
    /// The dark door takes its own fight request; joining a rally goes to the rally; every other march
    /// is a GoForBattle to the tile, of the target's kind (2 a castle, 3 a resource, 8 an alliance
    /// building, as SpyView sends them; 4 a monster, 5 a pick-up).
    /// </summary>
    private void SendBattle()
    {
        List<BattleSoldier> list = DatabaseManager.BattleDatabase.battleSoldiers;
        list.Clear();
        for (int i = 0; i < armys.Count; i++)
        {
            if (useNums[i] > 0)
            {
                BattleSoldier soldier = new BattleSoldier();
                soldier.armyType = armys[i].config.armyType;
                soldier.armyID = armys[i].config.id;
                soldier.armyNum = useNums[i];
                list.Add(soldier);
            }
        }
        if (battleType == BattleType.BlackDoor)
        {
            Client.Instance.ClientSender.UserDarkDoorBattleReq(list);
        }
        else if (battleType == BattleType.ArmyMassJoin)
        {
            Client.Instance.ClientSender.UserToGatherReq(gatherUid, gatherId, list);
        }
        else
        {
            MapData mapData = DatabaseManager.MapDatabase.GetMapData(posX, posY, true);
            string mid = mapData != null ? mapData.mid : string.Empty;
            long uid = 0;
            int attkType = 2;
            if (mapData != null && mapData.type == eMapType.User)
            {
                uid = mapData.mapUser.uid;
            }
            else if (mapData != null && mapData.type == eMapType.Resource)
            {
                uid = mapData.mapRes.ruid;
                attkType = 3;
            }
            else if (mapData != null && mapData.type == eMapType.Alliance)
            {
                attkType = 8;
            }
            else if (mapData != null && mapData.type == eMapType.Monster)
            {
                attkType = 4;
            }
            else if (mapData != null && mapData.type == eMapType.PickResource)
            {
                attkType = 5;
            }
            Position pos = new Position();
            pos.x = posX;
            pos.y = posY;
            Client.Instance.ClientSender.SendGoForBattle(mid, uid, list, attkType, massTime, null, pos);
        }
        UIManager.Instance.HideView("BattleView");
        // The full screen hid the heads-up view (another server's map has its own); the march goes on under it.
        UIManager.Instance.ShowView(DatabaseManager.WorldMapDatabase.isCrossServer ? "CrossServerView" : "MainUIView");
    }
}
