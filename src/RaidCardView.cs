/*
 * A popup for choosing a monster type and level and spending raid cards on it. Start caches
 * widgets, wires buttons, slider and input, and takes the upper limit max from the last entry of a
 * JSON list. While enabled, the view handles message 7148, which rebuilds the pooled
 * PropMonsterItem row and the counts, and 7149, sent by a clicked item, which selects that
 * monster. The slider, input and +/- buttons keep SelectNum within 1 and the lower of max and the
 * unlocked level _curMax. The use buttons send the item-use request, offering a diamond purchase
 * first when uses exceed the remaining attacks.
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;

[UIAttribute(Layer = UILayer.Pupop)]
public class RaidCardView : View, IMessage
{
    /// <summary>
    /// 标题
    /// </summary>
    private UILabel _labTitle;
    /// <summary>
    /// Clicking this object closes the view through OnClickBack.
    /// </summary>
    private GameObject _mark;
    /// <summary>
    /// 选择数
    /// </summary>
    private UILabel _labSelect;
    /// <summary>
    /// 拥有数
    /// </summary>
    private UILabel _labHave;
    /// <summary>
    /// 剩余数
    /// </summary>
    private UILabel _labLast;
    /// <summary>
    /// 滑动条
    /// </summary>
    private UISlider _slider;
    /// <summary>
    /// 输入框
    /// </summary>
    private UIInput _input;
    /// <summary>
    /// 当前数值
    /// </summary>
    private UILabel _labCount;
    /// <summary>
    /// 最大数值
    /// </summary>
    private UILabel _labMax;
    /// <summary>
    /// 加号
    /// </summary>
    private GameObject _btnAdd;
    /// <summary>
    /// 减号
    /// </summary>
    private GameObject _btnCut;
    /// <summary>
    /// LEVEL
    /// </summary>
    private UILabel _LabelLevel;
    /// <summary>
    /// 使用卡牌
    /// </summary>
    private GameObject _btnUse;
    private GameObject _btnUse1;
    private UILabel _labBtnUse;
    private UILabel _labBtnUse1;


    private UIPanel _panel;
    private UIScrollView _sc;
    private UIGrid _grid;


    private int _curSelectType = 0;
    private int max = 0;
    private int _mSelectNum;
    /// <summary>
    /// Indexes attMonList with _curSelectType, so it returns the entry keyed by the selected type;
    /// a missing key throws KeyNotFoundException.
    /// </summary>
    private MonsterConfig _curCfg
    {
        get
        {
            return DatabaseManager.MapDatabase.attMonList[_curSelectType];
        }
    }
    protected int SelectNum
    {
        get { return _mSelectNum; }
        // With max 20, assigning 0 stores 1 and assigning 25 stores 20.
        set { _mSelectNum = Mathf.Clamp(value, 1, max); }
    }


    private List<PropMonsterItem> monsterItems;


    protected override void Start()
    {
        monsterItems = new List<PropMonsterItem>();

        _labTitle = GetChild("Center/Spr_Title/Label").GetComponent<UILabel>();
        _mark = GetChild("Top/Btn_Back");

        _labSelect = GetChild("Center/SelectMonster").GetComponent<UILabel>();
        _labHave = GetChild("Center/HaveNum").GetComponent<UILabel>();
        _labLast = GetChild("Center/Last").GetComponent<UILabel>();

        _slider = GetChild("Center/Slider_Bar").GetComponent<UISlider>();
        _input = GetChild("Center/Slider_Bar/Inp_Value").GetComponent<UIInput>();
        _labCount = GetChild("Center/Slider_Bar/Inp_Value/Lab_Value").GetComponent<UILabel>();
        _labMax = GetChild("Center/Slider_Bar/Inp_Value/Lab_Value2").GetComponent<UILabel>();
        _btnAdd = GetChild("Center/Slider_Bar/Btn_Add");
        _btnCut = GetChild("Center/Slider_Bar/Btn_Cut");
        _LabelLevel = GetChild("Center/Slider_Bar/Lab_level").GetComponent<UILabel>();

        _btnUse = GetChild("Center/Btn_Use");
        _btnUse1 = GetChild("Center/Btn_Use1");
        _labBtnUse = GetChild("Center/Btn_Use/Label").GetComponent<UILabel>();
        _labBtnUse1 = GetChild("Center/Btn_Use1/Label").GetComponent<UILabel>();

        _panel = GetChild("Center/Scroll View").GetComponent<UIPanel>();
        _sc = GetChild("Center/Scroll View").GetComponent<UIScrollView>();
        _grid = GetChild("Center/Scroll View/Grid").GetComponent<UIGrid>();

        _labTitle.text = LanguageManager.Instance.GetLanguage("RaidCardSelect");
        _LabelLevel.text = LanguageManager.Instance.GetLanguage("LEVEL");
        _labBtnUse.text = string.Format(LanguageManager.Instance.GetLanguage("RaidCardBtnUseNum"), 1);

        UIEventListener.Get(_mark).onClick = OnClickBack;
        UIEventListener.Get(_btnUse).onClick = OnClickRaid;
        UIEventListener.Get(_btnUse1).onClick = OnClickRaid;
        UIEventListener.Get(_btnAdd).onClick = OnClickChangeVaule;
        UIEventListener.Get(_btnCut).onClick = OnClickChangeVaule;
        EventDelegate.Add(_input.onSubmit, OnInputChangeVaule);
        _slider.onChange.Add(new EventDelegate(OnSliderChangeVaule));

        string maxStr = LanguageManager.Instance.GetParameter("MapSearchMonster");
        List<object> list = (List<object>)Json.Deserialize(maxStr);
        // The limit is the last element of the JSON array; for example, "[5,10,20]" gives max 20.
        max = int.Parse(list[list.Count - 1].ToString());

    }

    protected override void Adaptive()
    {

    }
    protected override void Enable(params object[] data)
    {
        // These subscriptions are paired with the removals in Dormancy, so messages only reach the
        // view while it is enabled.
        Message.instance.Add(7148, this);
        Message.instance.Add(7149, this);
    }

    //设置兵种
    private void SetArmyData()
    {
        // Pooled items from an earlier 7148 are returned first, so repeated rebuilds don't stack
        // duplicates in the grid.
        ClearItem();
        Dictionary<int, MonsterConfig> cfgs = DatabaseManager.MapDatabase.attMonList;
        List<MonsterConfig> mcfg = new List<MonsterConfig>();
        foreach (MonsterConfig cfg in cfgs.Values)
        {
            mcfg.Add(cfg);
        }
        // Ascending by type; List.Sort is unstable, so entries with equal types may come out in
        // any order.
        mcfg.Sort(SortMon);

        for (int i = 0; i < mcfg.Count; i++)
        {
            GameObject go = PoolManager.Instance.GetAtPool("View", "PropMonsterItem", _grid.transform);
            PropMonsterItem pmi = go.GetComponent<PropMonsterItem>();
            pmi.SetData(mcfg[i]);
            monsterItems.Add(pmi);
        }

        _grid.transform.localPosition = new Vector3(-220, 0, 0);
        _grid.Reposition();
    }

    //显示怪物信息
    private void SetMonsterData()
    {
        // Type 1 is selected by default each time the data is rebuilt.
        _curSelectType = 1;
        SetMonData(_curCfg);

        _btnUse1.GetComponent<UISprite>().spriteName = "Btn_blue";
        _btnUse1.GetComponent<BoxCollider>().enabled = true;
        int haveNum = 0;
        ItemData item = DatabaseManager.ItemDatabase.GetItem(1036801);
        if (item != null)
        {
            haveNum = item.Number;
        }
        // With exactly one card, the multi-use button is greyed and its collider disabled;
        // useMaxNum then becomes 10 below but can't be used.
        if (haveNum == 1)
        {
            _btnUse1.GetComponent<UISprite>().spriteName = "Btn_gray";
            _btnUse1.GetComponent<BoxCollider>().enabled = false;
        }
        // haveNum from 2 to 9 caps multi-use at the count held; 0 or 10 and above gives 10. For
        // example, 5 cards give 5 uses and 0 cards give 10.
        if (haveNum > 1 && haveNum < 10)
        {
            useMaxNum = haveNum;
        }
        else
        {
            useMaxNum = 10;
        }
        // A snapshot of the remaining attacks; OnClickRaid compares against it to decide whether
        // diamonds are needed.
        monslastNum = DatabaseManager.MapDatabase.remainAttackNum;

        _labBtnUse1.text = string.Format(LanguageManager.Instance.GetLanguage("RaidCardBtnUseNum"), useMaxNum);
        _labHave.text = string.Format(LanguageManager.Instance.GetLanguage("RaidCardHave"), haveNum);
        _labLast.text = string.Format(LanguageManager.Instance.GetLanguage("RaidCardLast"), monslastNum);
    }

    //设置Mark状态
    private void SetMark()
    {
        for (int i = 0; i < monsterItems.Count; i++)
        {
            monsterItems[i].SetMark(_curSelectType);
        }
    }
    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 7148)
        {
            SetArmyData();
            SetMonsterData();
        }
        if (cmd == 7149)
        {
            // data[0] is the MonsterConfig sent by PropMonsterItem.OnClick.
            MonsterConfig cfg = data[0] as MonsterConfig;
            SetMonData(cfg);
        }
    }
    //设置怪物
    private void SetMonData(MonsterConfig cfg)
    {
        // The clicked level caps the slider. With level 4 and max 20, the slider is set to 0.2 and
        // SelectNum to round(0.2*20) = 4.
        _curMax = cfg.level;
        _labMax.text = "/" + max;
        // After this, _curCfg resolves through attMonList by type, so it can be a different entry
        // from the cfg passed in.
        _curSelectType = cfg.type;
        _slider.value = (float)_curMax / max;
        SelectNum = Mathf.RoundToInt(_slider.value * max);
        _labCount.text = SelectNum.ToString();
        SetMark();
        // With isShow true, NextUnLock alerts only when the current monster is level 1 and not
        // attackable; otherwise it returns silently.
        NextUnLock(true);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(7149, this);
        Message.instance.Remove(7148, this);
        ClearItem();
    }

    private void ClearItem()
    {
        for (int i = 0; i < monsterItems.Count; i++)
        {
            monsterItems[i].Clear();
        }
        monsterItems.Clear();
    }

    /// <summary>
    /// Converts the slider position to a count and snaps back when it passes the unlocked level.
    /// With max 20 and _curMax 4, dragging to 0.5 gives 10, so the slider snaps to 0.2 and
    /// SelectNum becomes 4.
    /// </summary>
    private void OnSliderChangeVaule()
    {
        int selectNum = Mathf.RoundToInt(_slider.value * max);
        // A drag that rounds to the current count changes nothing.
        if (selectNum != SelectNum)
        {
            if (_slider.value > (float)_curMax / max)
            {
                _slider.value = (float)_curMax / max;
                selectNum = Mathf.RoundToInt(_slider.value * max);
            }
            SelectNum = selectNum;
            _labCount.text = SelectNum.ToString();
        }
    }
    int _curMax;
    //未解锁
    private void NextUnLock(bool isShow = false)
    {
        string mas = string.Empty;
        // A locked level-1 monster's alert shows its own level; otherwise, unless isShow is set,
        // the alert shows the level of the next config.
        if (_curCfg.level == 1 && !DatabaseManager.MapDatabase.IsCanAttack((eMonsterType)(byte)_curCfg.type, _curCfg.id))
        {
            mas = string.Format(LanguageManager.Instance.GetLanguage("RaidCardMonTitle"), LanguageManager.Instance.GetLanguage(_curCfg.initname.ToString()), _curCfg.level);
        }
        else
        {
            if (isShow)
            {
                return;
            }
            MonsterConfig nextCfg = DatabaseManager.MapDatabase.GetNextConfig(_curCfg.id);
            mas = string.Format(LanguageManager.Instance.GetLanguage("RaidCardMonTitle"), LanguageManager.Instance.GetLanguage(_curCfg.initname.ToString()), nextCfg.level);
        }

        UIManager.AlertView(mas, 260);
    }

    private void OnInputChangeVaule()
    {
        if (!string.IsNullOrEmpty(_input.value))
        {
            int result;
            // A failed parse leaves result at 0, which the clamp raises to 1. With _curMax 4,
            // "abc" gives 1 and "50" gives 4.
            int.TryParse(_input.value, out result);
            result = Mathf.Clamp(result, 1, Mathf.Min(_curMax, max));
            _input.value = result.ToString();

            SelectNum = result;
            _labCount.text = SelectNum.ToString();
            _input.value = SelectNum.ToString();
            ResetSliderValue(SelectNum);
        }
    }

    private void OnClickChangeVaule(GameObject go)
    {
        if (go == _btnAdd)
        {
            // At the unlocked limit, the player is alerted about the next level, and the +1 step
            // is snapped back by OnSliderChangeVaule.
            if (_slider.value >= (float)_curMax / max)
            {
                NextUnLock();
            }
            ResetSliderValue(SelectNum + 1);
        }
        else if (go == _btnCut)
        {
            int newValue = SelectNum - 1;
            // Stepping down to 1 puts the slider at 0 rather than 1/max; the rounded count 0 then
            // passes through the SelectNum setter, which stores 1.
            newValue = newValue == 1 ? 0 : newValue;
            ResetSliderValue(newValue);
        }
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("RaidCardView");
    }

    //判断兵种符不符合
    private bool IsCanAttack()
    {
        bool b = false;
        if (!DatabaseManager.MapDatabase.IsCanAttack((eMonsterType)(byte)_curCfg.type, _curCfg.id))
        {
            b = true;
            string mas = string.Format(LanguageManager.Instance.GetLanguage("RaidCardMonTitle"), LanguageManager.Instance.GetLanguage(_curCfg.initname.ToString()), SelectNum);
            UIManager.AlertView(mas, 260);
        }
        return b;
    }
    int useMaxNum;
    int monslastNum;
    private void OnClickRaid(GameObject go)
    {
        if (IsCanAttack())
        {
            return;
        }
        int useNum = 0;
        if (go == _btnUse)
        {
            useNum = 1;
        }
        else if (go == _btnUse1)
        {
            useNum = useMaxNum;
        }

        // Only the shortfall is priced. For example, 10 uses with 3 remaining ask for 7 purchases,
        // costed against the count already bought.
        if (useNum > monslastNum)
        {
            //提示用钻石购买
            string title = LanguageManager.Instance.GetLanguage("RaidCardNoEnough");
            //计算购买次数 
            int needD = DatabaseManager.ArmyDatabase.UseRaidCardNeedDiamond(DatabaseManager.MapDatabase.buyAttackCount, useNum - monslastNum);
            string content = string.Format(LanguageManager.Instance.GetLanguage("RaidCardIfDiamond"), needD, useNum - monslastNum);
            string doText = LanguageManager.Instance.GetLanguage("OK");
            // The lambda captures useNum, and SendMsg runs only if the player confirms the dialog.
            UIManager.Dialog(title, content, doText, () => { SendMsg(useNum); }, true);
        }
        else
        {
            SendMsg(useNum);
        }
    }

    private void SendMsg(int useNum)
    {
        // The target monster config is chosen by the current type and the selected level count,
        // and the view closes right after sending.
        Client.Instance.ClientSender.ItemsUse(1036801, useNum, DatabaseManager.MapDatabase.GetMonCfgByNum(_curCfg.type, SelectNum));
        UIManager.Instance.HideView("RaidCardView");
    }

    private void ResetSliderValue(long number)
    {
        // Maps a count to a slider fraction, for example 3 of max 20 gives 0.15. Setting the value
        // raises NGUI's onChange, so OnSliderChangeVaule applies the limits.
        _slider.value = (float)number / max;
    }
  


    /// <summary>
    /// Orders by type ascending and returns 0 for equal types, so levels of one type keep no
    /// defined order.
    /// </summary>
    private int SortMon(MonsterConfig a, MonsterConfig b)
    {
        int retint = 0;
        if (a.type > b.type)
            retint = 1;
        else if (a.type < b.type)
            retint = -1;

        return retint;
    }
}
