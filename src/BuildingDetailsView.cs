/*
 * Shows a popup with one building's name, level, description, up to four stat slots and a set of
 * action buttons that depends on the building. Start caches child widgets by path, sets the fixed
 * captions and wires the four button handlers. Enable replays the entrance tweens, opens the
 * resource title bar with a close callback, and passes its first argument to InitBuildingDetail.
 * InitBuildingDetail stores the building in buildingData, which SetItemValue, SetShowAddValue,
 * SetShowLabelCount and the click handlers read afterwards, so it must run before any of them.
 * Back redraws from that stored building.
 */
using UnityEngine;
using System.Collections.Generic;

[UI(Layer = UILayer.Default)]
public class BuildingDetailsView : View
{
    /// <summary>
    /// NGUI rich-text formats with the value at {0}: green with a plus for a gain, red with a minus
    /// for a loss. addStr is also the suffix appended to slot values for bonuses.
    /// </summary>
    public const string addStr = "[76FF78] +{0}[-]";
    public const string cutStr = "[FF0000] -{0}[-]";

    GameObject mBtnMoreInfo;
    GameObject mBtnOtherInfo;
    GameObject mBtnDestroy;
    GameObject mBtnBuildChangePos;
    UILabel m_Lbl_BuildingName;
    UILabel m_Lbl_DesInfo;
    private BuildingData buildingData;
    /// <summary>
    /// Holds the four stat slots item1 to item4 in that order, as added by Start. SetShowAddValue
    /// and SetShowLabelCount address indices 0 to 3 directly, so the list must hold all four.
    /// </summary>
    List<GameObject> itemList = new List<GameObject>();
    /// <summary>
    /// Button anchors at the same height: pos0 centres a single button, while pos1 and pos2 place a
    /// pair at x = -150 and x = 150.
    /// </summary>
    private Vector3 pos0 = new Vector3(0, 54f);
    private Vector3 pos1 = new Vector3(-150f, 54f);
    private Vector3 pos2 = new Vector3(150, 54);
    private UILabel lbl_DetailTitle;
    private UILabel lbl_MoreDetailBtn;
    private UILabel lbl_DestoryBtn;
    private UILabel lbl_OtherBtn;
    private UILabel lbl_ChangePos;

    private UITexture mTexture;
    BuildingDatabase database;
    /// <summary>
    /// Entrance animations for the title and the bottom panel, replayed from the start by each
    /// Enable.
    /// </summary>
    private TweenScale tweenS1;
    private TweenScale tweenS2;
    private TweenPosition tweenP;
    /// <summary>
    /// 界面初始化函数
    /// </summary>
    protected override void Start()
    {
        database = DatabaseManager.BuildingDatabase;
        mBtnMoreInfo = GetChild("Bottom/Tween/Btn_MoreInfo");
        mBtnOtherInfo = GetChild("Bottom/Tween/Btn_OtherInfo");
        mBtnDestroy = GetChild("Bottom/Tween/Btn_Destroy");
        mBtnBuildChangePos = GetChild("Bottom/Tween/Btn_BuildChangePos");
        tweenS1 = GetChild("Top/title_name_bg").GetComponent<TweenScale>();
        m_Lbl_BuildingName = GetChild("Top/title_name_bg/lblBuildingName").GetComponent<UILabel>();
        tweenS2 = GetChild("Bottom/Tween").GetComponent<TweenScale>();
        tweenP = GetChild("Bottom/Tween").GetComponent<TweenPosition>();
        m_Lbl_DesInfo = GetChild("Bottom/Tween/Lbl_DescribeInfo").GetComponent<UILabel>();
        lbl_DetailTitle = GetChild("Bottom/Tween/LblTitle").GetComponent<UILabel>();
        lbl_MoreDetailBtn = GetChild("Bottom/Tween/Btn_MoreInfo/label").GetComponent<UILabel>();
        lbl_DestoryBtn = GetChild("Bottom/Tween/Btn_Destroy/label").GetComponent<UILabel>();
        lbl_OtherBtn = GetChild("Bottom/Tween/Btn_OtherInfo/label").GetComponent<UILabel>();
        lbl_ChangePos = GetChild("Bottom/Tween/Btn_BuildChangePos/label").GetComponent<UILabel>();

        // These captions are the same for every building. The more-info and other-info captions
        // are set per building in InitBuildingDetail because the market changes them.
        lbl_DetailTitle.text = LanguageManager.Instance.GetLanguage("DEAILS");
        lbl_DestoryBtn.text = LanguageManager.Instance.GetLanguage("BUILDINGDESTROY");
        lbl_ChangePos.text = LanguageManager.Instance.GetLanguage("CHANGEPOS");

        mTexture = GetChild("Top/Texture").GetComponent<UITexture>();
        mTexture.mainTexture = Resources.Load("Texture/jianzhuzhezhao") as Texture;

        // The order of these adds fixes the slot index that every later method uses.
        itemList.Add(GetChild("Bottom/Tween/item1"));
        itemList.Add(GetChild("Bottom/Tween/item2"));
        itemList.Add(GetChild("Bottom/Tween/item3"));
        itemList.Add(GetChild("Bottom/Tween/item4"));

        UIEventListener.Get(mBtnDestroy).onClick = OnClickDestroy;
        UIEventListener.Get(mBtnMoreInfo).onClick = OnClickGetMore;
        UIEventListener.Get(mBtnBuildChangePos).onClick = OnClickBuildChangePos;
        UIEventListener.Get(mBtnOtherInfo).onClick = OnClickOtherInfo;
    }
    /// <summary>
    /// 接收调用参数函数 data 参数作为参数传入
    /// </summary>
    protected override void Enable(params object[] data)
    {
        // The resource title bar runs this callback when it closes: it sends the building-check
        // message, hides both views and returns to the main UI.
        ResourceTitleCallback del =
        delegate ()
        {
            Message.instance.Send(MessageID.CS_Check_Building, new object[0]);
            UIManager.Instance.HideView("ResourceTitleView");
            UIManager.Instance.HideView("BuildingDetailsView");
            UIManager.Instance.ShowView("MainUIView");
        };
        UIManager.Instance.ShowView("ResourceTitleView", del);
        // Resetting before playing makes each opening start the animations from the beginning
        // instead of resuming from their end state.
        tweenS1.ResetToBeginning();
        tweenS2.ResetToBeginning();
        tweenP.ResetToBeginning();
        tweenS1.PlayForward();
        tweenS2.PlayForward();
        tweenP.PlayForward();

        // When no arguments are passed, the previous buildingData and labels stay as they were.
        if (data.Length > 0)
        {
            InitBuildingDetail((BuildingData)data[0]);
        }
    }
    /// <summary>
    /// Relies on buildingData having been stored by an earlier InitBuildingDetail call.
    /// </summary>
    public override void Back()
    {
        InitBuildingDetail(buildingData);
    }
    /// <summary>
    /// 初始化建筑信息
    /// </summary>
    private void InitBuildingDetail(BuildingData data)
    {
        buildingData = data;
        // The name is looked up as a language key and followed by two spaces and the level, e.g.
        // "…  Lv.5".
        m_Lbl_BuildingName.text = LanguageManager.Instance.GetLanguage(data.Name) + "  Lv." + data.Level;

        // The medical tent takes its text from the config's des id and turns <br> into a full
        // stop, which keeps it on one line. Other buildings use Description and turn <br> into
        // line breaks.
        if (data.Type == eBuildingType.MedicalTent)
        {
            m_Lbl_DesInfo.text = LanguageManager.Instance.GetLanguage(data.config.des.ToString()).Replace("<br>", "。");
        }
        else
        {
            m_Lbl_DesInfo.text = LanguageManager.Instance.GetLanguage(data.Description).Replace("<br>", "\n");
        }

        // Hides every slot first. SetItemValue re-enables only the slots it fills, so no text from
        // a previously shown building remains visible.
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].SetActive(false);
        }
        // Restores the default caption, because the market branch below overwrites it with
        // MarketDes.
        lbl_MoreDetailBtn.text = LanguageManager.Instance.GetLanguage("MoreDetail");

        // Default button set: more-info shown, other-info and change-position hidden, destroy
        // shown only for resource-grid buildings. The branches below add or hide buttons and place
        // them.
        mBtnMoreInfo.SetActive(true);
        mBtnOtherInfo.SetActive(false);
        mBtnBuildChangePos.SetActive(false);
        mBtnDestroy.SetActive(data.Grid == eBuildingGrid.Res);

        SetItemValue(data.config);

        if (data.Grid == eBuildingGrid.Res) //如果为资原建筑
        {
            // For resource buildings, more-info goes on the left and destroy on the right. Destroy
            // turns grey while upgrading, matching OnClickDestroy, which refuses in that state.
            mBtnMoreInfo.transform.localPosition = pos1;
            mBtnDestroy.transform.localPosition = pos2;
            if (data.State == eBuildingState.Levelup) {
                mBtnDestroy.GetComponent<UISprite>().spriteName = "Btn_gray";
            }
            else {
                mBtnDestroy.GetComponent<UISprite>().spriteName = "Btn_red";
            }
        }
        else
        {
            if (data.Type == eBuildingType.Laboratory)
            {
                // The laboratory is not on the resource grid, so its destroy button is already
                // hidden; with more-info hidden too, it shows no button at all.
                mBtnMoreInfo.SetActive(false);
            }
            else if (data.Type == eBuildingType.Castle)
            {
                // For the castle, change-position goes on the left and more-info on the right.
                mBtnBuildChangePos.SetActive(true);

                mBtnBuildChangePos.transform.localPosition = pos1;
                mBtnMoreInfo.transform.localPosition = pos2;
            }
            else if (data.Type == eBuildingType.Market)
            {
                // For the market, both info buttons get market-specific captions and are placed
                // side by side.
                mBtnOtherInfo.SetActive(true);
                lbl_MoreDetailBtn.text = LanguageManager.Instance.GetLanguage("MarketDes");
                lbl_OtherBtn.text = LanguageManager.Instance.GetLanguage("ResourceTransportDes");

                mBtnMoreInfo.transform.localPosition = pos1;
                mBtnOtherInfo.transform.localPosition = pos2;
            }
            else
            {
                // All other buildings get a single centred more-info button.
                mBtnMoreInfo.transform.localPosition = pos0;
            }
        }
    }
    /// <summary>
    /// 设置值
    /// </summary>
    private void SetItemValue(BuildingConfig config)
    {
        // info holds language ids for the slot titles, and parameter holds the matching values at
        // the same index. parameter therefore needs at least as many entries as info.
        List<int> infoList = config.info;
        List<float> valueList = config.parameter;
        // With no info list, the slots stay hidden and the bonus and layout steps are skipped as
        // well.
        if (infoList == null)
        {
            return;
        }
        for (int i = 0; i < infoList.Count; i++)
        {
            // The default value text is the parameter truncated to int and passed to
            // ResourceCountConversion. The type branches below overwrite it for particular
            // buildings.
            itemList[i].transform.Find("LblTitle").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage(infoList[i].ToString());
            itemList[i].transform.Find("LblValue").GetComponent<UILabel>().text = MathUtil.ResourceCountConversion((int)valueList[i]);
            // Training types show the total speed, base plus bonus, times 100 in every slot. For
            // example, base 1.0 and bonus 0.2 give 120%, tinted green when the bonus is positive.
            if (buildingData.Type == eBuildingType.Training || buildingData.Type == eBuildingType.Training2 || buildingData.Type == eBuildingType.Training3)
            {
                string str = string.Format("{0}%", (PlayerNumerical.instance.GetTrainBasicSpeed() + PlayerNumerical.instance.GetTrainAddSpeed()) * 100);
                if (PlayerNumerical.instance.GetTrainAddSpeed() > 0)
                {
                    str = string.Format("[00FF00]{0}[-]", str);
                }
                itemList[i].transform.Find("LblValue").GetComponent<UILabel>().text = str;
            }
            else if (buildingData.Type == eBuildingType.MedicalTent)
            {
                // Only the first medical tent slot is a duration in seconds, shown as formatted
                // time. The other slots keep the default text.
                if (i == 0)
                {
                    itemList[i].transform.Find("LblValue").GetComponent<UILabel>().text = TimerUtil.SecondsToFormatTime((int)valueList[i]);
                }
            }
            else if (buildingData.Type == eBuildingType.Smithy)
            {
                // For the smithy, the converted value gets a percent sign appended.
                string str = string.Format("{0}%", MathUtil.ResourceCountConversion((int)valueList[i]));
                itemList[i].transform.Find("LblValue").GetComponent<UILabel>().text = str;
            }
            else if (buildingData.Type == eBuildingType.Arsenal)
            {
                // For the arsenal, every slot shows the current arrow count over the arrow limit
                // from GuardDatabase, not the config parameter.
                string str = string.Format("{0}/{1}", MathUtil.SetDiamondNum(DatabaseManager.GuardDatabase.currentArrowCount), MathUtil.SetDiamondNum(DatabaseManager.GuardDatabase.ArrowLimit));
                itemList[i].transform.Find("LblValue").GetComponent<UILabel>().text = str;
            }
            else if (buildingData.Type == eBuildingType.Tower)
            {
                // For the tower, while that talent is active, the second slot appends a
                // green-tagged amount equal to its value times the talent's first parameter. For
                // example, value 200 and parameter 0.1 append 20.
                if (DatabaseManager.TalentDatabase.IsTalentActive(1080015) && i.Equals(1))
                {
                    string str = MathUtil.ResourceCountConversion((int)valueList[i])+" +[76FF78]";
                    str += valueList[i] * DatabaseManager.TalentDatabase.GetTalentParameter(1080015, 0);
                    itemList[i].transform.Find("LblValue").GetComponent<UILabel>().text = str;
                }
            }
            // Reached for every listed slot, whichever branch ran above.
            itemList[i].SetActive(true);
        }
        // Training types and the medical tent get no bonus suffix, because their slot text already
        // includes the bonus or is a time.
        if (buildingData.Type != eBuildingType.Training
            && buildingData.Type != eBuildingType.Training2
            && buildingData.Type != eBuildingType.Training3
            && buildingData.Type != eBuildingType.MedicalTent)
        {
            SetShowAddValue(valueList);
        }
        // Runs last so the layout can hide the slots beyond the count that applies.
        SetShowLabelCount(infoList.Count);
    }
    /// <summary>
    /// 设置显示加成值
    /// </summary>
    private void SetShowAddValue(List<float> valueList)
    {
        // Appends suffixes to the text SetItemValue already wrote, so it must run after that text
        // is set. It uses slots 0 and 1 directly.
        UILabel countLabel = itemList[0].transform.Find("LblValue").GetComponent<UILabel>();
        UILabel foodLabel = itemList[1].transform.Find("LblValue").GetComponent<UILabel>();
        if (buildingData.Grid == eBuildingGrid.Res)
        {
            if (buildingData.Type != eBuildingType.Wigwam)
            {
                float foodValue = 0;
                int countValue = 0;
                string describe = string.Empty;
                bool isAppendAdd;
                //资源基础值
                countValue = PlayerNumerical.instance.GetResOutputAdd(buildingData, valueList[0], out isAppendAdd);
                //食物基础值
                foodValue = PlayerNumerical.instance.GetResAdd(buildingData, valueList[1]);
                BuildingConfig config = buildingData.config;
                // This is the number of farmers assigned to the building. When it is non-zero,
                // both bases are scaled by num / mainFarmerMin; for example, 3 farmers with a
                // minimum of 2 turn a parameter of 100 into 150.
                int num = DatabaseManager.FarmerDatabase.GetInfo(buildingData.ID);
                int cValue = (int)valueList[1];
                float cValue0 = valueList[0];
                if (num != 0)
                {
                    cValue = Mathf.FloorToInt(config.parameter[1] * (num / (float)config.mainFarmerMin));
                    cValue0 = num / (float)config.mainFarmerMin * config.parameter[0];
                }
                // Appends the excess of the scaled base plus the output bonus over the config
                // base. For example, base 100, scaled 150 and bonus 20 give " +70"; nothing is
                // appended when the sum does not exceed the base.
                if (cValue0 + countValue > valueList[0])
                {
                    float countExcess = cValue0 + countValue - valueList[0];
                    describe = countExcess >= 0 ? addStr : cutStr;
                    countLabel.text += string.Format(describe, countExcess);
                }

                // The food suffix shows its own excess over the base, independent of the first
                // slot.
                if (cValue + foodValue > valueList[1])
                {
                    // CompareValue picks the display unit for the excess from the size of the food
                    // base.
                    foodLabel.text += string.Format(addStr, CompareValue(valueList[1], cValue + foodValue - valueList[1]));
                }
            }
            else
            {
                // For a Wigwam, owning nine or more of that type appends a bonus to the first slot
                // equal to the slot's own base value.
                if (database.GetBuildingCount(buildingData.Type) >= 9)
                {
                    countLabel.text += string.Format(addStr, MathUtil.ResourceCountConversion((int)valueList[0]));
                }
            }
        }
        else if (buildingData.Type == eBuildingType.Warehouse)
        {
            // Appends the protected-capacity bonus for gold, wood, stone and iron ore to slots 0
            // to 3 in that order. Iron ore's suffix is added only for a positive bonus; the others
            // are added for any non-zero one.
            int capacity;
            int AddCapacity;
            PlayerNumerical.instance.GetWarehouseProtcet(eProperty.Gold, out capacity, out AddCapacity);
            if (AddCapacity != 0)
            {
                countLabel.text += string.Format(addStr, MathUtil.ResourceCountConversion(AddCapacity));
                AddCapacity = 0;
            }
            PlayerNumerical.instance.GetWarehouseProtcet(eProperty.Wood, out capacity, out AddCapacity);
            if (AddCapacity != 0)
            {
                itemList[1].transform.Find("LblValue").GetComponent<UILabel>().text += string.Format(addStr, MathUtil.ResourceCountConversion(AddCapacity));
                AddCapacity = 0;
            }
            PlayerNumerical.instance.GetWarehouseProtcet(eProperty.Stone, out capacity, out AddCapacity);
            if (AddCapacity != 0)
            {
                itemList[2].transform.Find("LblValue").GetComponent<UILabel>().text += string.Format(addStr, MathUtil.ResourceCountConversion(AddCapacity));
                AddCapacity = 0;
            }
            PlayerNumerical.instance.GetWarehouseProtcet(eProperty.IronOre, out capacity, out AddCapacity);
            if (AddCapacity > 0)
            {
                itemList[3].transform.Find("LblValue").GetComponent<UILabel>().text += string.Format(addStr, MathUtil.ResourceCountConversion(AddCapacity));
                AddCapacity = 0;
            }
        }
        else if (buildingData.Type == eBuildingType.Training)
        {
            float addParameter = PlayerNumerical.instance.GetTrainAddSpeed();
            if (addParameter != 0)
            {
                string addstr = addParameter > 0 ? "[76FF78] +{0}%[-]" : "[FF0000] -{0}%[-]";
                addParameter = addParameter > 0 ? addParameter : -addParameter;
                countLabel.text += string.Format(addstr, addParameter * 100);
            }
        }
        else if (buildingData.Type == eBuildingType.DragonCamp)
        {
            // The sign of the march-limit bonus picks the green or red format, and the magnitude
            // is printed without its sign.
            int dragonLimit;
            int addDragonLimit;
            bool isAddBuilding = false;
            PlayerNumerical.instance.GetMaxMarchNum(out dragonLimit, out addDragonLimit, out isAddBuilding);
            if (addDragonLimit != 0)
            {
                string addstr = addDragonLimit > 0 ? addStr : cutStr;
                addDragonLimit = addDragonLimit > 0 ? addDragonLimit : -addDragonLimit;
                countLabel.text += string.Format(addstr, addDragonLimit);
            }
        }
    }
    /// <summary>
    /// Formats the excess v2 against the base v1. Excesses of 1000 or more, and any excess on a
    /// base under 1000, go through ResourceCountConversion. An excess under 1000 on a base of 1000
    /// or more is shown in thousands with one decimal; for example, v1 = 2500 and v2 = 300 give
    /// "0.3k".
    /// </summary>
    private string CompareValue(float v1, float v2)
    {
        string str = string.Empty;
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
                float value = v2 / (float)1000;
                str = string.Format("{0}{1}", value.ToString("0.0"), "k");;
            }
        }
        return str;
    }
    /// <summary>
    /// 设置显示标签数
    /// </summary>
    private void SetShowLabelCount(int infoCount)
    {
        // Lays out the slots by count: one is centred, two sit at ±129, three at -160, 0 and 160,
        // and four at ±68 and ±203. Any other count leaves the positions unchanged.
        int count = infoCount;
        if (buildingData.Type == eBuildingType.Warehouse)
        {
            // For the warehouse, level overrides the info count. Level 30 shows 4 slots, any other
            // level above 14 shows 3, and lower levels show 2; for example, level 20 gives 3.
            count = (buildingData.Level == 30) ? 4 : ((buildingData.Level > 14) ? 3 : 2);
        }
        switch (count)
        {
            case 1:
                itemList[0].transform.SetLocalPositionX(0);
                itemList[1].SetActive(false);
                itemList[2].SetActive(false);
                itemList[3].SetActive(false);
                break;
            case 2:
                itemList[0].transform.SetLocalPositionX(-129);
                itemList[1].transform.SetLocalPositionX(129);
                itemList[2].SetActive(false);
                itemList[3].SetActive(false);
                break;
            case 3:
                itemList[0].transform.SetLocalPositionX(-160);
                itemList[1].transform.SetLocalPositionX(0);
                itemList[2].transform.SetLocalPositionX(160);
                itemList[3].SetActive(false);
                break;
            case 4:
                itemList[0].transform.SetLocalPositionX(-203);
                itemList[1].transform.SetLocalPositionX(-68);
                itemList[2].transform.SetLocalPositionX(68);
                itemList[3].transform.SetLocalPositionX(203);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 查看详细
    /// </summary>
    void OnClickGetMore(GameObject go)
    {
        // Passes the stored building so that BuildingInfoView.Enable receives it as data[0].
        UIManager.Instance.ShowView("BuildingInfoView", buildingData);
        UIManager.Instance.HideView("BuildingDetailsView");
        UIManager.Instance.HideView("ResourceTitleView");
    }
    /// <summary>
    /// 查看转运信息
    /// </summary>
    void OnClickOtherInfo(GameObject go)
    {
        UIManager.Instance.HideView("BuildingDetailsView");
        UIManager.Instance.HideView("ResourceTitleView");
		// Fetches the transport config for the market's own level from the database, not from
		// buildingData, and passes it as the fourth ConfigInfo argument.
		BuildingData data = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.Market);
		TransportConfig transpotCnf = DatabaseManager.MarketDatabase.GetTransportConfig (data.Level);
		ConfigInfo info = new ConfigInfo (null,null,null,transpotCnf);
		UIManager.Instance.ShowView ("OtherInfoView", info);
    }
    /// <summary>
    /// 摧毁建筑
    /// </summary>
    void OnClickDestroy(GameObject go)
    {
        // A building that is upgrading only gets an alert. Otherwise a confirmation dialog sends
        // the destroy request, but only when the player confirms.
        if (buildingData.State == eBuildingState.Levelup)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("UpdateCanNotDelete"), 260);
        }
        else
        {
            UIManager.DialogCallBack destroy =
                delegate ()
                {
                    DatabaseManager.BuildingDatabase.ReqsBuildRef(
                        BuildRequestCommand.Destroy, buildingData.ID, buildingData.config, 0);
                };
            UIManager.Dialog(
                LanguageManager.Instance.GetLanguage("DestoryBuilding"),
                LanguageManager.Instance.GetLanguage("DestoryBuild"), null, destroy, true);
        }
    }
    /// <summary>
    /// 转换位置
    /// </summary>
    void OnClickBuildChangePos(GameObject go)
    {
        // Sends the building check and hides this view and the resource bar before sending the
        // second message.
        Message.instance.Send(MessageID.CS_Check_Building);
        UIManager.Instance.HideView<BuildingDetailsView>("BuildingDetailsView");
        UIManager.Instance.HideView<ResourceTitleView>("ResourceTitleView");
        Message.instance.Send(9038);
    }
}
