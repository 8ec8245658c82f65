/*
 * Shows the upgrade panel for one building: its name and level, the stat changes the next level
 * brings, the upgrade conditions, the instant-finish diamond cost, and a slider for how many free
 * farmers to assign. Enable, or message 9001, hands in a BuildingData, and SetData drives the
 * refresh. InitData fills the labels and the diamond cost. SetCondition builds pooled condition
 * rows and decides which buttons turn gray. ResetSliderValue sets the farmer count and then the
 * displayed build time. The tip strings and isCanLevelUp left behind by SetCondition are read
 * later by both button handlers, which send the request with the chosen farmer count.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[UIAttribute(Layer = UILayer.Default)]
public class BuildingLevelUpView : View, IMessage
{
    private UITexture mTexture;
    private UISprite mBtn_LevelUp;
    private UISprite mBtn_LevelUpQuick;
    private UILabel mTitleName;
    private UILabel mLabNextLevel;
    private UILabel mBtnLabelImmeGrade;
    private UILabel mBtnLabelGrade;
    private UILabel mImmeGradeCost;
    private UILabel mGradeCostTime;

    private UIScrollView mScroll;
    private UIGrid mGrid;

    private UILabel mLabDesc;

    /// <summary>
    /// One slot per stat row, Info0 to Info3 under Bottom/Tween; BuildNextLevel and SetPosition
    /// address at most these four rows.
    /// </summary>
    private GameObject[] mInfos = new GameObject[4];
    private BuildingData buildingData;
    private BuildingConfig nextConfig;
    private BuildingConfig config;
    /// <summary>
    /// Pooled rows for the current conditions, filled through AddConditionItem and disposed and
    /// cleared by RemoveCondition before every rebuild.
    /// </summary>
    private List<BuildConditionItem> conditionItems;
    private int queueNum;
    /// <summary>
    /// Reset to true on each SetData, then ANDed in SetCondition with an empty tipText, so only
    /// prerequisite-building messages clear it.
    /// </summary>
    private bool isCanLevelUp;

    /// <summary>
    /// tipText concatenates every message from prerequisite-building rows, resource_tipText keeps
    /// only the first non-empty message from expenditure rows, and farmer_tipText holds the farmer
    /// row's message; the click handlers alert them in that priority order.
    /// </summary>
    private string tipText;
    private string resource_tipText;
    private string farmer_tipText;
    /// <summary>
    /// Diamonds for the instant upgrade, rebuilt from zero in InitData and checked in
    /// OnClickLevelUpQuick.
    /// </summary>
    private int costDiamond;

    private BuildQueueData info;
    private TweenScale tweenS1;
    private TweenScale tweenS2;
    private TweenPosition tweenP;

    private UILabel Lab_farmer;
    private UILabel Lab_Num;
    private UISlider mSlider;
    private GameObject Btn_Add;
    private GameObject Btn_Cut;

    private int Min;
    private int Max;

    /// <summary>
    /// Timer handle removed in RemoveCondition; -1 means none is held.
    /// </summary>
    int timeId = -1;
    private int _mSelectNum;

    /// <summary>
    /// Last building handed to Enable, shown again when Enable is called without arguments.
    /// </summary>
    private BuildingData dataTemp;
    protected int SelectNum
    {
        get
        {
            return _mSelectNum;
        }
        // Bounds are recomputed on every write from the next level's farmer limits and the current
        // free farmers: Max is the smaller of buildFarmerMax and the free count, and Min is
        // buildFarmerMin lowered to Max if larger. Example: min 3, max 10 and 2 free farmers give
        // Min 2 and Max 2, so any value stores 2; with no free farmers the value is always 0.
        // nextConfig must be set before the first write.
        set
        {
            Min = nextConfig.buildFarmerMin;
            Max = (DatabaseManager.FarmerDatabase.freeFarmerNum >= nextConfig.buildFarmerMax) ? nextConfig.buildFarmerMax : DatabaseManager.FarmerDatabase.freeFarmerNum;
            Min = (Min > Max) ? Max : Min;
            _mSelectNum = Mathf.Clamp(value, Min, Max);
        }
    }


    protected override void Start()
    {
        // Created here because RemoveCondition and SetCondition use the list from the first Enable
        // on.
        conditionItems = new List<BuildConditionItem>();
        mTexture = GetChild("Top/Texture").GetComponent<UITexture>();
        mTexture.mainTexture = Resources.Load("Texture/jianzhuzhezhao") as Texture;
        mBtn_LevelUp = GetChild<UISprite>("Btn_LevelUp");
        mBtn_LevelUpQuick = GetChild<UISprite>("Btn_LevelUpQuick");
        mTitleName = GetChild<UILabel>("title_name");
        mLabNextLevel = GetChild<UILabel>("Label_NextLevel");
        mBtnLabelGrade = GetChild<UILabel>("Label_LevelUp");
        mBtnLabelImmeGrade = GetChild<UILabel>("Label_levelUpQuick");
        mImmeGradeCost = GetChild<UILabel>("consumeValue");
        mGradeCostTime = GetChild<UILabel>("time_label");

        mScroll = GetChild("Bottom/Tween/condition_bg/UIScrollView").GetComponent<UIScrollView>();
        mGrid = mScroll.transform.Find("UIGrid").GetComponent<UIGrid>();

        mLabDesc = GetChild("Bottom/Tween/LabDesc").GetComponent<UILabel>();

        // Bound matches the four-element mInfos array.
        for (int i = 0; i < 4; i++)
        {
            mInfos[i] = GetChild("Bottom/Tween/Info" + i.ToString());
        }

        UIEventListener.Get(mBtn_LevelUp.gameObject).onClick = OnClickLevelUp;
        UIEventListener.Get(mBtn_LevelUpQuick.gameObject).onClick = OnClickLevelUpQuick;
        tweenS1 = GetChild("Top/title_name_bg").GetComponent<TweenScale>();
        tweenS2 = GetChild("Bottom/Tween").GetComponent<TweenScale>();
        tweenP = GetChild("Bottom/Tween").GetComponent<TweenPosition>();

        Lab_farmer = GetChild("Bottom/Tween/Spr_FarmerBar/Lab_farmer").GetComponent<UILabel>();
        Lab_farmer.text = LanguageManager.Instance.GetLanguage("Farmer");
        Lab_Num = GetChild("Bottom/Tween/Spr_FarmerBar/Slider_Bar/Lab_Num").GetComponent<UILabel>();
        mSlider = GetChild("Bottom/Tween/Spr_FarmerBar/Slider_Bar").GetComponent<UISlider>();
        Btn_Add = GetChild("Bottom/Tween/Spr_FarmerBar/Slider_Bar/Btn_Add").gameObject;
        Btn_Cut = GetChild("Bottom/Tween/Spr_FarmerBar/Slider_Bar/Btn_Cut").gameObject;
        // Slider drags and the +/- buttons all route the count through SelectNum, ResetSliderValue
        // and SetTime.
        mSlider.onChange.Add(new EventDelegate(OnSliderChangeVaule));
        UIEventListener.Get(Btn_Add).onClick = OnClickChangeVaule;
        UIEventListener.Get(Btn_Cut).onClick = OnClickChangeVaule;
    }

    protected override void Enable(params object[] data)
    {
        // Closing the resource title bar also closes this view and sends message 2001, so both
        // panels close together.
        ResourceTitleCallback callback = () =>
        {
            UIManager.Instance.HideView("ResourceTitleView");
            UIManager.Instance.HideView<BuildingLevelUpView>("BuildingLevelUpView");
            Message.instance.Send(2001);
        };

        UIManager.Instance.ShowView("ResourceTitleView", callback);
        // Pushed 9001 messages refresh this panel while it is active; Dormancy removes the
        // subscription.
        Message.instance.Add(9001, this);
        tweenS1.ResetToBeginning();
        tweenS1.PlayForward();

        tipText = string.Empty;
        isCanLevelUp = true;
        // Without arguments the stored dataTemp is shown again; it is null if Enable has never
        // received data.
        if (data.Length > 0)
        {
            dataTemp = (BuildingData)data[0];
            SetData(dataTemp);
        }
        else
        {
            SetData(dataTemp);
        }
    }

    public override void Back()
    {
        // Reapplies the building currently shown, rebuilding labels, conditions and the slider.
        SetData(buildingData);
    }

    protected override void Dormancy()
    {
        // Releases the pooled condition rows and stops listening for 9001 while the view is
        // inactive.
        RemoveCondition();
        Message.instance.Remove(9001, this);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            case 9001:
                // The first payload element must be a BuildingData, or the cast throws.
                SetData((BuildingData)data[0]);
                break;
        }
    }

    public void SetData(BuildingData buildingData)
    {
         this.buildingData = buildingData;
         // An upgradeTo of zero or less leaves no next config to show, so the view closes and
         // sends 2001 instead of building the panel.
         if (buildingData.config.upgradeTo <= 0)
         {
             UIManager.Instance.HideView<BuildingLevelUpView>("BuildingLevelUpView");
             Message.instance.Send(2001);
             return;
         }

         Message.instance.Send(2003, buildingData);

         // Old rows must be disposed first, because SetCondition appends to conditionItems and
         // adds them to the grid.
         RemoveCondition();

         isCanLevelUp = true;
         InitData();

         // The slider starts at the next level's minimum farmer count, or at the free count when
         // fewer are free; ResetSliderValue then marks the shortfall in red and updates the time.
         if (DatabaseManager.FarmerDatabase.freeFarmerNum >= nextConfig.buildFarmerMin)
         {
             ResetSliderValue(nextConfig.buildFarmerMin);
         }
         else
         {
             ResetSliderValue(DatabaseManager.FarmerDatabase.freeFarmerNum);
         }
    }

    private void InitData()
    {
        if (buildingData != null)
        {
            string str;
            string level = string.Empty;
            config = buildingData.config;
            Player player = DatabaseManager.PlayerDatabase.Player;
            str = LanguageManager.Instance.GetLanguage(config.name.ToString());
            level = string.Format("Lv.{0}", config.level.ToString());
            mTitleName.text = str + "  " + level;
            
            str = LanguageManager.Instance.GetLanguage(("LEVEL_UP").ToString());
            mBtnLabelGrade.text = str;

            str = LanguageManager.Instance.GetLanguage("UPGRADENOW");
            mBtnLabelImmeGrade.text = str;

            mBtn_LevelUp.spriteName = "Btn_blue";
            mBtn_LevelUpQuick.spriteName = "Btn_green";

            // If the upgrade config is missing, the method returns before cost, stat rows and
            // conditions are built.
            nextConfig = DatabaseManager.BuildingDatabase.GetBuildingConfig(config.upgradeTo);
            if (nextConfig == null)
            {
                return;
            }
            str = LanguageManager.Instance.GetLanguage(("NEXT_LEVEL").ToString());
            level = nextConfig.level.ToString();
            mLabNextLevel.text = string.Format("{0}  {1}", str, level);

            // Two talents' first parameters plus the equipment build-speed value are summed and
            // divide the base time as time / (1 + perc); base 3600 seconds with a total of 0.2
            // gives 3000. This time feeds only the diamond cost; the farmer factor is applied in
            // SetTime.
            int time = nextConfig.time;
            float perc = 0f;
            if (DatabaseManager.TalentDatabase.IsTalentActive(1080017))
            {
                perc += DatabaseManager.TalentDatabase.GetTalentParameter(1080017, 0);
            }
            if (DatabaseManager.TalentDatabase.IsTalentActive(1080005))
            {
                perc += DatabaseManager.TalentDatabase.GetTalentParameter(1080005, 0);
            }
            perc += DatabaseManager.PlayerDatabase.Player.GetEquipParam(eEquipParam.BuildSpped);
            time = (int)(nextConfig.time / (1+(perc)));

            costDiamond = 0;
            // Each expenditure value is read as [group, type, need]: group 1 collects a property
            // requirement into dic, group 2 adds shop price times need to the cost, e.g. price 50
            // and need 3 add 150. A repeated property type in group 1 makes Dictionary.Add throw.
            var values = new List<List<int>>(nextConfig.buildingExpend.Values);
            var dic = new Dictionary<eProperty, int>();
            for (int i = 0; i < values.Count; i++)
            {
                int group = values[i][0];
                int type = values[i][1];
                int need = values[i][2];
                if (group == 1)
                {
                    dic.Add((eProperty)type, need);
                }
                else if (group == 2)
                {
                    int diamond = DatabaseManager.ShopItemDataBase.GetPrice(type);
                    costDiamond += (diamond * need);
                }
            }
            // The diamond share that ImmediatelyComplete derives from the reduced time and the
            // property requirements is added to the item prices.
            costDiamond += MathUtil.ImmediatelyComplete(time,dic);
            mImmeGradeCost.text = costDiamond.ToString();

            // upgradeView 1 shows numeric stat rows when the current config has parameters, 3
            // hides the rows and shows the translated first upgradeInfo entry, and other values
            // leave rows and description as they were.
            if (config.upgradeView == 1)
            {
                mLabDesc.gameObject.SetActive(false);
                List<float> paramArr = config.parameter;
                List<int> info = config.info;
                if (paramArr.Count > 0)
                {
                    BuildNextLevel(paramArr, info);
                }
            }
            else if (config.upgradeView == 3)
            {
                mLabDesc.gameObject.SetActive(true);
                for (int j = 0; j < mInfos.Length; j++)
                {
                    mInfos[j].SetActive(false);
                }
                if (config.upgradeInfo.Count > 0)
                {
                    str = LanguageManager.Instance.GetLanguage(config.upgradeInfo[0].ToString());
                    mLabDesc.text = str;
                }
            }

            // The current config is passed so the power row can show the difference between the
            // two levels.
            SetCondition(nextConfig, config);
        }
    }

    /// <summary>
    /// Recomputes only the normal-upgrade time label; ResetSliderValue calls it after every farmer
    /// count change.
    /// </summary>
    private void SetTime()
    {
        int time = nextConfig.time;
        float perc = 0f;
        if (DatabaseManager.TalentDatabase.IsTalentActive(1080017))
        {
            perc += DatabaseManager.TalentDatabase.GetTalentParameter(1080017, 0);
        }
        if (DatabaseManager.TalentDatabase.IsTalentActive(1080005))
        {
            perc += DatabaseManager.TalentDatabase.GetTalentParameter(1080005, 0);
        }
        perc += DatabaseManager.PlayerDatabase.Player.GetEquipParam(eEquipParam.BuildSpped);
        // Farmer factor is 1 - (SelectNum - buildFarmerMin) / buildFarmerMax. Example: min 2, max
        // 10 and 6 selected give 0.6, so base 1000 with bonus 0.25 becomes 1000 / 1.25 * 0.6 = 480
        // seconds. The minimum gives a factor of 1, and a count below the minimum raises it above
        // 1.
        var farmerPerc = 1-(System.Convert.ToDouble(SelectNum - nextConfig.buildFarmerMin)) / (System.Convert.ToDouble(nextConfig.buildFarmerMax));
        time = (int)((nextConfig.time) / (1+ (perc)) * farmerPerc);

        mGradeCostTime.text = TimerUtil.SecondsToFormatTime(time);
    }

    /// <summary>
    /// Each row shows the current value plus a green increase to the next level, labelled from
    /// info. Warehouses override the row count by level: level 30 shows 4, other levels above 14
    /// show 3, and lower levels 2. The count indexes info, paramArr and nextConfig.parameter, so
    /// each needs at least that many entries.
    /// </summary>
    private void BuildNextLevel(List<float> paramArr, List<int> info)
    {
        int count = paramArr.Count;
        if (buildingData.Type == eBuildingType.Warehouse)
        {
            count = buildingData.Level == 30 ? 4 : (buildingData.Level > 14 ? 3 : 2);
        }
        for (int i = 0; i < mInfos.Length; i++)
        {
            mInfos[i].SetActive(count > i);
        }
        SetPosition(count);

        if (nextConfig != null)
        {
            for (int i = 0; i < count; i++)
            {
                string str = LanguageManager.Instance.GetLanguage(info[i].ToString());
                mInfos[i].transform.Find("itemLabel").GetComponent<UILabel>().text = str;
                var tempValue = nextConfig.parameter[i] - paramArr[i];
                // For buildingType 114 with talent 1080015 active, the increase also adds the
                // current value times that talent's first parameter.
                if (config.buildingType == 114)
                {
                    if (DatabaseManager.TalentDatabase.IsTalentActive(1080015))
                    {
                        tempValue = nextConfig.parameter[i] - paramArr[i] + paramArr[i] * DatabaseManager.TalentDatabase.GetTalentParameter(1080015, 0);
                    }
                }
                mInfos[i].transform.Find("itemValue").GetComponent<UILabel>().text = string.Format("{0}[00FF00] +{1}[-]", ShowParameterValue(paramArr[i]), CompareValue(paramArr[i], tempValue));
            }
        }
    }

    private string ShowParameterValue(float value)
    {
        // Training types show value * 100 with a percent sign (0.15 gives "15%"), MedicalTent
        // values above 1000 a formatted duration, Smithy the raw value with a percent sign, and
        // everything else goes through ResourceCountConversion after truncation to int.
        if (buildingData.Type == eBuildingType.Training  || buildingData.Type== eBuildingType.Training2 || buildingData.Type== eBuildingType.Training3)
        {
            string str = string.Format("{0}%", value * 100);
            return str;
        }
        if (buildingData.Type == eBuildingType.MedicalTent && value > 1000)
        {
            string str = TimerUtil.SecondsToFormatTime((int)value);
            return str;
        }
        if (buildingData.Type == eBuildingType.Smithy)
        {
            string str = string.Format("{0}%", value);
            return str;
        }
        return MathUtil.ResourceCountConversion((int)value);
    }

    /// <summary>
    /// Formats the increase with the same type rules but rounded to whole numbers, and MedicalTent
    /// switches to a duration above 100 rather than 1000.
    /// </summary>
    private string CompareValue(float v1, float v2)
    {
        string str = string.Empty;
        if (buildingData.Type == eBuildingType.Training || buildingData.Type == eBuildingType.Training2 || buildingData.Type == eBuildingType.Training3)
        {
            str = string.Format("{0}%", (v2 * 100).ToString("0"));
            return str;
        }
        if (buildingData.Type == eBuildingType.MedicalTent && v2 > 100)
        {
            str = TimerUtil.SecondsToFormatTime((int)v2);
            return str;
        }
        if (buildingData.Type == eBuildingType.Smithy)
        {
            str = string.Format("{0}%", v2.ToString("0"));
            return str;
        }
        // For other types, an increase under 1000 on a base of 1000 or more is written in
        // thousands: v1 1500 and v2 500 give "0.5k"; otherwise ResourceCountConversion is used.
        if (v2 >= 1000)
        {
            str = MathUtil.ResourceCountConversion((int)v2);
        }
        else
        {
            if (v1 < 1000)
            {
                str = MathUtil.ResourceCountConversion((int)v2);
            }
            else
            {
                float number = v2 / 1000;
                str = string.Format("{0}{1}", number, "k");
            }
        }

        return str;
    }

    /// <summary>
    /// Spreads the visible rows symmetrically around x = 0 and changes only x; counts other than 1
    /// to 4 leave positions untouched.
    /// </summary>
    private void SetPosition(int num)
    {
        bool isEven = num % 2 == 0;
        if (isEven)
        {
            if (num == 2)
            {
                Expand.SetLocalPositionX(mInfos[0].transform, -129);
                Expand.SetLocalPositionX(mInfos[1].transform, 129);
            }
            else if (num == 4)
            {
                Expand.SetLocalPositionX(mInfos[0].transform, -203);
                Expand.SetLocalPositionX(mInfos[1].transform, -68);
                Expand.SetLocalPositionX(mInfos[2].transform, 68);
                Expand.SetLocalPositionX(mInfos[3].transform, 203);
            }
        }
        else
        {
            if (num == 1)
            {
                Expand.SetLocalPositionX(mInfos[0].transform, 0);
            }
            else if (num == 3)
            {
                Expand.SetLocalPositionX(mInfos[0].transform, -160);
                Expand.SetLocalPositionX(mInfos[1].transform, 0);
                Expand.SetLocalPositionX(mInfos[2].transform, 160);
            }
        }
    }

    /// <summary>
    /// Rows are added as the power difference, then one per prerequisite (key parsed with
    /// int.Parse, which throws on a non-numeric key, value as level), then the farmer row, then one
    /// per expenditure entry with indices 1 through Count.
    /// </summary>
    private void SetCondition(BuildingConfig data, BuildingConfig lastcfg)
    {
        tipText = string.Empty;
        resource_tipText = string.Empty;
        farmer_tipText = string.Empty;
        // NumList is a static list shared with the row setters, cleared before the power row and
        // again before the prerequisite and expenditure groups.
        ShopItemDataBase.NumList.Clear();
        AddCondition(data, BuildConditionType.Power, data.fightValue - lastcfg.fightValue);

        if (data.condition != null)
        {
            ShopItemDataBase.NumList.Clear();
            foreach (var item in data.condition)
            {
                AddCondition(data, BuildConditionType.PreviaBuild, int.Parse(item.Key), item.Value);
            }
            if (data.condition.Count <= 0)
            {
                isCanLevelUp = true;
            }
        }
        AddCondition(data, BuildConditionType.Farmer, 0);
        if (data.buildingExpend != null)
        {
            ShopItemDataBase.NumList.Clear();
            int len = data.buildingExpend.Count;
            for (int i = 1; i <= len; i++)
            {
                AddCondition(data, BuildConditionType.PropertyAndItem, i);
            }
        }
        // Only prerequisite messages block both buttons; resource and farmer messages gray just
        // the normal button below, while the quick cost already counted the property requirements
        // in InitData.
        isCanLevelUp = isCanLevelUp && string.IsNullOrEmpty(tipText);

        if (!isCanLevelUp)
        {
            mBtn_LevelUp.spriteName = "Btn_gray";
            mBtn_LevelUpQuick.spriteName = "Btn_gray";
        }
        if (!string.IsNullOrEmpty(resource_tipText) || !string.IsNullOrEmpty(farmer_tipText))
        {
            mBtn_LevelUp.spriteName = "Btn_gray";
        }
        // Too few free farmers grays both buttons, matching the check in both click handlers.
        if (DatabaseManager.FarmerDatabase.freeFarmerNum < nextConfig.buildFarmerMin)
        {
            mBtn_LevelUp.spriteName = "Btn_gray";
            mBtn_LevelUpQuick.spriteName = "Btn_gray";
        }
        // Sorting happens before parenting, so grid order follows SortItem; repositionNow and
        // ResetPosition then lay the rows out and scroll back to the start.
        conditionItems.Sort(SortItem);
        for (int i = 0; i < conditionItems.Count; i++)
        {
            mGrid.AddChild(conditionItems[i].transform);
            conditionItems[i].transform.parent = mGrid.transform;
            conditionItems[i].transform.localPosition = Vector3.zero;
            conditionItems[i].transform.localRotation = Quaternion.identity;
            conditionItems[i].transform.localScale = Vector3.one;
        }
        mGrid.repositionNow = true;
        mScroll.ResetPosition();
    }

    /// <summary>
    /// Ascending by istrue, then by order; ties return 0, and List.Sort does not keep their
    /// original order.
    /// </summary>
    private int SortItem(BuildConditionItem item1, BuildConditionItem item2)
    {
        if (item1.istrue > item2.istrue)
            return 1;
        if (item1.istrue < item2.istrue)
            return -1;

        if (item1.order > item2.order)
            return 1;
        if (item1.order < item2.order)
            return -1;
        return 0;
    }

    /// <summary>
    /// Each call takes a new pooled row. index is the power difference, a prerequisite key or an
    /// expenditure index, and is unused for Farmer; level is read only for PreviaBuild.
    /// </summary>
    private void AddCondition(BuildingConfig config, BuildConditionType type, int index, int level = 0)
    {
        BuildConditionItem item = AddConditionItem();
        switch (type)
        {
            case BuildConditionType.Power:
                item.SetPower(type, index);
                break;
            case BuildConditionType.PreviaBuild:
                tipText += item.SetPreviaBuild(type, index, level);
                break;
            case BuildConditionType.PropertyAndItem:
                // Only the first non-empty resource message is kept, but every row is still set
                // up.
                if (string.IsNullOrEmpty(resource_tipText))
                {
                    resource_tipText = item.SetPropetyAndItem(type, config, index);
                }
                else
                {
                    item.SetPropetyAndItem(type, config, index);
                }
                break;
            case BuildConditionType.Farmer:
                farmer_tipText = item.SetFermerItem(type, config);
                break;
        }
    }

    public BuildConditionItem AddConditionItem()
    {
        // Rows come from the "View" pool; RemoveCondition disposes them.
        GameObject go = (GameObject)PoolManager.Instance.GetAtPool("View", "BuildConditionItem");
        BuildConditionItem item = new BuildConditionItem(go);
        conditionItems.Add(item);
        return item;
    }

    //升级
    private void OnClickLevelUp(GameObject go)
    {
        // Needs no blocking prerequisite and enough free farmers; otherwise only the first
        // non-empty alert is shown, in the order prerequisite, farmer, resource.
        if (isCanLevelUp && DatabaseManager.FarmerDatabase.freeFarmerNum >= nextConfig.buildFarmerMin)
        {
            if (!IsDefendTips(BuildRequestCommand.LevelUp))
            {
                SendLevelUp(BuildRequestCommand.LevelUp);
            }

        }
        else
        {
            if (!string.IsNullOrEmpty(tipText))
            {
                UIManager.AlertView(tipText);
            }
            else if (!string.IsNullOrEmpty(farmer_tipText))
            {
                UIManager.AlertView(farmer_tipText);
            }
            else if (!string.IsNullOrEmpty(resource_tipText))
            {
                UIManager.AlertView(resource_tipText);
            }
        }
    }

    //立刻完成
    private void OnClickLevelUpQuick(GameObject go)
    {
        if (isCanLevelUp && DatabaseManager.FarmerDatabase.freeFarmerNum >= nextConfig.buildFarmerMin)
        {
            // Nothing is sent unless CheckUpDiamond accepts costDiamond.
            if (MathUtil.CheckUpDiamond(costDiamond))
            {
                if (!IsDefendTips(BuildRequestCommand.LevelUpImmediate))
                {
                    SendLevelUp(BuildRequestCommand.LevelUpImmediate);
                    // A castle's view closes right after the instant upgrade is sent.
                    if (buildingData.Type == eBuildingType.Castle)
                    {
                        UIManager.Instance.HideView("BuildingLevelUpView");
                    }
                }
            }
        }
        else
        {
            if (!string.IsNullOrEmpty(tipText))
            {
                UIManager.AlertView(tipText);
            }
            else if (!string.IsNullOrEmpty(farmer_tipText))
            {
                UIManager.AlertView(farmer_tipText);
            }
            else if (!string.IsNullOrEmpty(resource_tipText))
            {
                UIManager.AlertView(resource_tipText);
            }
        }
    }

    /// <summary>
    /// A level-5 castle upgrade by a new player opens a dialog whose OK callback calls
    /// RemovePortect and then sends the request. Returning true tells the caller not to send, so
    /// the request goes out once, after confirmation.
    /// </summary>
    private bool IsDefendTips(BuildRequestCommand type)
    {
        if (buildingData.Type == eBuildingType.Castle && buildingData.Level == 5 && DatabaseManager.PlayerDatabase.IsNewPlayer())
        {
            UIManager.Dialog(string.Empty, LanguageManager.Instance.GetLanguage("DefendBuildingLevelUpTips"),"OK", () =>
              {
                  DatabaseManager.PlayerDatabase.RemovePortect();
                  SendLevelUp(type);
              }, true);
            return true;
        }
        return false;
    }

    private void SendLevelUp(BuildRequestCommand type)
    {
        // Sends the building ID, the next config and the selected farmer count, and nothing if
        // either object is null.
        if (buildingData != null && nextConfig != null)
        {         
            DatabaseManager.BuildingDatabase.ReqsBuildRef(type, buildingData.ID, nextConfig, SelectNum);
        }
    }

    private void RemoveCondition()
    {
        // Also resets the timer handle and queueNum; runs before each rebuild and in Dormancy.
        TimerManager.instance.Remove(timeId);
        timeId = -1;
        // The count is read once before the loop, so Dispose must not change the list while it
        // runs.
        for (int i = conditionItems.Count, j = 0; j < i; j++)
        {
            conditionItems[j].Dispose();
        }
        conditionItems.Clear();
        mGrid.Reposition();
        queueNum = 0;
    }

    private void OnSliderChangeVaule()
    {
        // The slider is a fraction of buildFarmerMax: 0.45 with max 10 rounds to 5, and writing
        // SelectNum clamps it to the free-farmer range.
        int number = Mathf.RoundToInt(mSlider.value * nextConfig.buildFarmerMax);

        if (number != SelectNum)
        {

            SelectNum = number;
            Lab_Num.text = string.Format("{0}/{1}", SelectNum, nextConfig.buildFarmerMax);
        }
        // The count is kept only while free farmers exceed it; otherwise it becomes the free
        // count, or buildFarmerMin when none are free, and ResetSliderValue snaps the slider to
        // it.
        SelectNum = DatabaseManager.FarmerDatabase.freeFarmerNum > SelectNum ? SelectNum : (DatabaseManager.FarmerDatabase.freeFarmerNum > 0 ? DatabaseManager.FarmerDatabase.freeFarmerNum : nextConfig.buildFarmerMin);

        ResetSliderValue(SelectNum);
    }

    /// <summary>
    /// Below buildFarmerMin the slider and a red label show the free count instead, e.g.
    /// "[ff0000]2[-]/10"; otherwise the count over buildFarmerMax. SetTime runs last so the time
    /// matches.
    /// </summary>
    private void ResetSliderValue(long number)
    {

        SelectNum = (int)number;
        if (number < nextConfig.buildFarmerMin)
        {
            mSlider.value = (float)DatabaseManager.FarmerDatabase.freeFarmerNum / nextConfig.buildFarmerMax;

            Lab_Num.text = string.Format("[ff0000]{0}[-]/{1}", DatabaseManager.FarmerDatabase.freeFarmerNum, nextConfig.buildFarmerMax);
        }
        else
        {
            mSlider.value = (float)number / nextConfig.buildFarmerMax;
            Lab_Num.text = string.Format("{0}/{1}", number, nextConfig.buildFarmerMax);
        }
        SetTime();
    }


    private void OnClickChangeVaule(GameObject go)
    {
        // value tracks the unclamped request, so an alert appears when a step would pass
        // buildFarmerMax or drop below buildFarmerMin. Example: max 10 with 10 selected, Add makes
        // value 11, shows "noIn" and keeps 10.
        if (go == Btn_Add)
        {
            int value = SelectNum;
            SelectNum = SelectNum + 1;
            value++;
            int number = SelectNum;
            if (value > nextConfig.buildFarmerMax)
            {
                string str = LanguageManager.Instance.GetLanguage("noIn");
                UIManager.AlertView(str);
            }
            number = number >= nextConfig.buildFarmerMax ? nextConfig.buildFarmerMax : number;
            ResetSliderValue(number);

        }
        else
        {
            int value = SelectNum;
            SelectNum = SelectNum - 1;
            value--;
            int num = SelectNum;
            if (value < nextConfig.buildFarmerMin)
            {
                string str = LanguageManager.Instance.GetLanguage("noEvacuate");
                UIManager.AlertView(str);
            }
            ResetSliderValue(num);
        }
    }
}
