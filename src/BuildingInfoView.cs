/*
 * Shows a full-screen table for one building: title and description, a reward table for
 * resource-grid buildings, and a stats table with one row per level and the current level
 * highlighted. For the Overlook type, the stats table is replaced by a level list built from a
 * JSON array of language ids. Rows come from PoolManager, are parented under mInfoBar or
 * mRewardBar and positioned by index, and the UITable is then repositioned. Dormancy calls
 * Dispose, which returns each row to the pool under the name it was taken with, so the row names
 * in the Show methods and in Dispose must stay in step.
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;

[UI(Layer = UILayer.Default, IsFull = true)]
public class BuildingInfoView : View
{
    UILabel mTitle_Label;
    UILabel mLabImg;
    UIScrollView mScrollView;
    UITable mtable;
	UILabel mDescriptionLabel;
    UISprite mSprInfoBar;
    Transform mInfoBar;
    GameObject mRewardBar;
    GameObject mImgTitle;

    List<BuildingConfig> cfgList;
    private BuildingData mbuildingData;
    private BuildingConfig currentCfg;
    private GameObject mTempGo;
    /// <summary>
    /// Base pixel height of the info bar sprite; the Overlook list uses 40 more.
    /// </summary>
    private int height = 1260;

    protected override void Start()
    {
		mTitle_Label = GetChild ("Top/TitleSprite/TitleLabel").GetComponent<UILabel> ();
		mDescriptionLabel=GetChild("Top/DepictLabel").GetComponent<UILabel>();
        mScrollView = GetChild("Top/UIScrollView").GetComponent<UIScrollView>();
        mtable = GetChild("Top/UIScrollView/UITable").GetComponent<UITable>();
		mLabImg = mtable.transform.Find("ImgTitle/LblTitle").GetComponent<UILabel>();
		UIEventListener.Get (GetChild ("Top/BtnBack")).onClick =OnClickBack;
        mInfoBar = mtable.transform.Find("InfoBarItem");
        mSprInfoBar = mInfoBar.GetComponent<UISprite>();
        mRewardBar = mtable.transform.Find("RewardBarItem").gameObject;
        mImgTitle = mtable.transform.Find("ImgTitle").gameObject;
    }
    protected override void Enable(params object[] data)
    {
        // Hides the details popup. The scroll view is reset so the list starts at the top before
        // the rows are added.
        UIManager.Instance.HideView("BuildingDetailsView");
        mScrollView.ResetPosition();
        // Casts data[0] directly, so this view must be opened with a building as its first
        // argument.
        ShowInfo((BuildingData)data[0]);
    }
    /// <summary>
    /// Stretches the scroll panel by the gap between device and design height and shifts it down by
    /// half that gap. For example, device 1334 and design 1136 give a panel 198 taller at y = -99.
    /// </summary>
    protected override void Adaptive()
    {
        UIPanel panel = mScrollView.gameObject.GetComponent<UIPanel>();
        int offset = GameMain.deviceHeight - GameMain.designHeight;

        panel.SetRect(0, -offset / 2, panel.width, panel.height + offset);
    }
    /// <summary>
    /// Returns the pooled rows whenever the view goes dormant, so each Enable starts with empty
    /// bars.
    /// </summary>
    protected override void Dormancy()
    {
        Dispose();
    }

    private void ShowInfo(BuildingData data)
    {
        mbuildingData = data;
        // With a null building, the labels and rows from before stay as they were.
        if (mbuildingData == null)
        {
            return;
        }
        ShowTitle();
        ShowRewardInfo();
        if (mbuildingData.Type == eBuildingType.Overlook)
        {
            ShowOverlookInfo();
        }
        else
        {
            // currentCfg is the building's current level, and cfgList holds the configs for every
            // level of its type.
            currentCfg = (BuildingConfig)mbuildingData.config;
            cfgList = DatabaseManager.BuildingDatabase.GetBuildConfigs(mbuildingData.Type);
            ShowBuildingInfo();
        }
    }

    private void ShowTitle()
    {
        mLabImg.text = LanguageManager.Instance.GetLanguage("DETAILS");
        // The name is shown as stored, not looked up as a language key, followed by e.g. " Lv5".
        mTitle_Label.text = mbuildingData.Name.ToString() + " Lv" + mbuildingData.Level;
        mDescriptionLabel.text = mbuildingData.Description.ToString().Replace("<br>", "\n");
    }

    private void ShowOverlookInfo()
    {
        mSprInfoBar.height = height + 40;
        // The first row is the orange header with the level and title columns.
        mTempGo = PoolManager.Instance.GetAtPool("View", "OverlookInfoItem", mInfoBar);
        UILabel[] labs = mTempGo.GetComponentsInChildren<UILabel>();
        labs[0].text = LanguageManager.Instance.GetLanguage("LEVEL");
        labs[1].text = LanguageManager.Instance.GetLanguage("OverlookTitle");
        labs[1].alignment = NGUIText.Alignment.Center;
        labs[0].color = ColorWordData.mColorOrange;
        labs[1].color = ColorWordData.mColorOrange;
        mTempGo.GetComponent<UISprite>().spriteName = "list_title1";

        string descStr = LanguageManager.Instance.GetParameter("WatchingTowerDesc");
        // The parameter is a JSON array of language ids; element i fills the row for level i + 1.
        List<object> array = Json.Deserialize(descStr) as List<object>;
        for (int i = 0; i < array.Count; i++)
        {
            mTempGo = PoolManager.Instance.GetAtPool("View", "OverlookInfoItem", mInfoBar);
            labs = mTempGo.GetComponentsInChildren<UILabel>();
            labs[0].text = (i + 1).ToString();
            labs[1].text = LanguageManager.Instance.GetLanguage(array[i].ToString());
            labs[1].alignment = NGUIText.Alignment.Left;
            // Alternates the row backgrounds by index parity: even indices use list_di1 and odd
            // indices use list_di2.
            if ((i + 2) % 2 == 0)
            {
                mTempGo.GetComponent<UISprite>().spriteName = "list_di1";
            }
            else
            {
                mTempGo.GetComponent<UISprite>().spriteName = "list_di2";
            }
            // Rows up to the current level turn green; for example, level 3 colours the rows for
            // levels 1 to 3.
            if (mbuildingData.Level > i)
            {
                for (int j = 0; j < labs.Length; j++)
                {
                    labs[j].color = Color.green;
                }
            }
        }
        for (int i = 0; i < mInfoBar.childCount; i++)
        {
            // Every child, header included, is placed 80 below the one before, starting at y =
            // -11.
            mInfoBar.GetChild(i).transform.localPosition = new Vector3(11, -11 - 80 * i);
        }
        mtable.Reposition();
    }

    private void ShowRewardInfo()
    {
        // The reward table appears only for resource-grid buildings other than the medical tent.
        if (mbuildingData.Grid != eBuildingGrid.Res || mbuildingData.Type == eBuildingType.MedicalTent)
        {
            mRewardBar.SetActive(false);
        }
        else
        {
            mRewardBar.SetActive(true);
            string resName = string.Empty;
            string restr = string.Empty;
            // Picks the resource name and a reward text for each resource type. Any other type
            // leaves both empty, which the format calls below then receive.
            switch (mbuildingData.Type)
            {
                case eBuildingType.GoldOre:
                    resName = LanguageManager.Instance.GetPropertyName(101);
                    restr = LanguageManager.Instance.GetLanguage("2040101");
                    break;
                case eBuildingType.Sawmill:
                    resName = LanguageManager.Instance.GetPropertyName(102);
                    restr = LanguageManager.Instance.GetLanguage("2011601");
                    break;
                case eBuildingType.Quarry:
                    resName = LanguageManager.Instance.GetPropertyName(103);
                    restr = LanguageManager.Instance.GetLanguage("2011801");
                    break;
                case eBuildingType.IronOre:
                    resName = LanguageManager.Instance.GetPropertyName(104);
                    restr = LanguageManager.Instance.GetLanguage("2011901");
                    break;
                default:
                    break;
            }
            // Six rows: a header, then five tiers for owning 3, 5, 7, 9 and 11 buildings of this
            // type, from i * 2 + 1. The rows are placed 50 apart.
            for (int i = 0; i < 6; i++)
            {
                mTempGo = PoolManager.Instance.GetAtPool("View", "InfoRewarItem", mRewardBar.transform);
                mTempGo.transform.localPosition = new Vector3(11, -11 - 50 * i);
                UILabel[] labs = mTempGo.GetComponentsInChildren<UILabel>();
                if (i == 0)
                {
                    labs[0].text = LanguageManager.Instance.GetLanguage("CREATE_NUMBER");
                    labs[1].text = LanguageManager.Instance.GetLanguage("REWARD");
                    labs[1].alignment = NGUIText.Alignment.Center;
                    labs[1].color = labs[0].color = ColorWordData.mColorOrange;
                }
                else
                {
                    labs[0].text = (i * 2 + 1).ToString();
                    labs[1].alignment = NGUIText.Alignment.Left;
                    // The Wigwam uses its own tier texts, which take no format arguments.
                    if (mbuildingData.Type != eBuildingType.Wigwam)
                    {
                        switch (i)
                        {
                            case 1:
                                labs[1].text = string.Format(LanguageManager.Instance.GetLanguage("BUILD_RES_THREE"), mbuildingData.Name);
                                break;
                            case 2:
                                labs[1].text = string.Format(LanguageManager.Instance.GetLanguage("BUILD_RES_FIVE"), restr);
                                break;
                            case 3:
                                labs[1].text = string.Format(LanguageManager.Instance.GetLanguage("BUILD_RES_SEVEN"), resName);
                                break;
                            case 4:
                                labs[1].text = string.Format(LanguageManager.Instance.GetLanguage("BUILD_RES_NINE"));
                                break;
                            case 5:
                                labs[1].text = string.Format(LanguageManager.Instance.GetLanguage("BUILD_RES_ELEVEN"), mbuildingData.Name);
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        switch (i)
                        {
                            case 1:
                                labs[1].text = LanguageManager.Instance.GetLanguage("BUILD_TRAINING_THREE");
                                break;
                            case 2:
                                labs[1].text = LanguageManager.Instance.GetLanguage("BUILD_TRAINING_FIVE");
                                break;
                            case 3:
                                labs[1].text = LanguageManager.Instance.GetLanguage("BUILD_TRAINING_SEVEN");
                                break;
                            case 4:
                                labs[1].text = LanguageManager.Instance.GetLanguage("BUILD_TRAINING_NINE");
                                break;
                            case 5:
                                labs[1].text = LanguageManager.Instance.GetLanguage("BUILD_TRAINING_ELEVEN");
                                break;
                            default:
                                break;
                        }
                    }
                    // A tier turns green once the count of this type reaches its threshold; for
                    // example, 6 buildings light the tiers for 3 and 5.
                    int num = DatabaseManager.BuildingDatabase.GetBuildingCount(mbuildingData.Type);
                    labs[0].color = num >= i * 2 + 1 ? Color.green : Color.black;
                    labs[1].color = num >= i * 2 + 1 ? Color.green : Color.black;
                }
                if (i == 0)
                {
                    mTempGo.GetComponent<UISprite>().spriteName = "list_title1";
                }
                else if ((i + 2) % 2 == 0)
                {
                    mTempGo.GetComponent<UISprite>().spriteName = "list_di1";
                }
                else
                {
                    mTempGo.GetComponent<UISprite>().spriteName = "list_di2";
                }
            }
        }
    }

    private void ShowBuildingInfo()
    {
        mSprInfoBar.height = height;
        // The row prefab is chosen by parameter count, e.g. "InfoItem3" for three parameters.
        // labs[0] is the level column and labs[1..] are the stat columns, so the prefab must hold
        // at least count + 1 labels.
        mTempGo = PoolManager.Instance.GetAtPool("View", "InfoItem" + currentCfg.parameter.Count.ToString(), mInfoBar);
        UILabel[] labs = mTempGo.GetComponentsInChildren<UILabel>();
        for (int j = 0; j < currentCfg.info.Count; j++)
        {
            labs[j + 1].text = LanguageManager.Instance.GetLanguage(currentCfg.info[j].ToString());
            labs[j + 1].color = ColorWordData.mColorOrange;
        }
        labs[0].text = LanguageManager.Instance.GetLanguage("LEVEL");
        labs[0].color = ColorWordData.mColorOrange;
        mTempGo.GetComponent<UISprite>().spriteName = "list_title1";

        // Adds one row per level config. Each cell uses the current config's parameter count as
        // its column count.
        for (int i = 0; i < cfgList.Count; i++)
        {
            mTempGo = PoolManager.Instance.GetAtPool("View", "InfoItem" + currentCfg.parameter.Count.ToString(), mInfoBar);
            labs = mTempGo.GetComponentsInChildren<UILabel>();
            for (int j = 0; j < currentCfg.parameter.Count; j++)
            {
                if (currentCfg.buildingType == 124 && j == 0)//特殊处理军事学校
                {
                    // For this building type, the first column holds seconds and is shown as
                    // formatted time.
                    labs[j + 1].text = TimerUtil.SecondsToFormatTime((int)cfgList[i].parameter[j]);
                }
                else
                {
                    labs[j + 1].text = ShowParameterValue(cfgList[i].parameter[j]);
                }
                labs[j + 1].color = Color.black;
            }
            labs[0].text = (cfgList[i].level).ToString();
            labs[0].color = Color.black;
            // Background alternates by the row's level parity rather than its index.
            if ((cfgList[i].level + 2) % 2 == 0)
            {
                mTempGo.GetComponent<UISprite>().spriteName = "list_di1";
            }
            else
            {
                mTempGo.GetComponent<UISprite>().spriteName = "list_di2";
            }
            // The row matching the current level is coloured green in every column.
            if (currentCfg.level == cfgList[i].level)
            {
                for (int k = 0; k < labs.Length; k++)
                {
                    labs[k].color = Color.green;
                }
            }
        }
        for (int i = 0; i < mInfoBar.childCount; i++)
        {
            // Every child, header included, is placed 40 below the one before, starting at y =
            // -11.
            mInfoBar.GetChild(i).transform.localPosition = new Vector3(11, -11 - 40 * i);
        }
        mtable.Reposition();
    }

    /// <summary>
    /// Zero gives an empty cell. Training types multiply by 100 and add %, so 0.15 becomes 15%; the
    /// smithy adds % to the raw value; all others are truncated to int and passed to SetDiamondNum.
    /// </summary>
    private string ShowParameterValue(float value)
    {
        if (value == 0)
        {
            return string.Empty;
        }
        else if (mbuildingData.Type == eBuildingType.Training || mbuildingData.Type == eBuildingType.Training2 || mbuildingData.Type == eBuildingType.Training3)
        {
            return string.Format("{0}%", value * 100);
        }
        else if (mbuildingData.Type == eBuildingType.Smithy)
        {
            return string.Format("{0}%", value);
        }
        return MathUtil.SetDiamondNum((int)value);
    }

    void OnClickBack(GameObject go)
    {
        // Hides this view and steps back in UIManager, then shows the details view without data,
        // so no new building is passed to it. Finally it sends the bubble reset for the current
        // home building.
        UIManager.Instance.HideView<BuildingInfoView>("BuildingInfoView");
        UIManager.Instance.Back();
        UIManager.Instance.ShowView<BuildingDetailsView>("BuildingDetailsView");
        Message.instance.Send(MessageID.CS_Reset_Bubble, DatabaseManager.BuildingDatabase.crtHomeBuild);
    }

    /// <summary>
    /// Walks the children from last to first so the remaining indices stay valid if returning a row
    /// detaches it. The pool name is rebuilt from the same config parameter count ShowBuildingInfo
    /// used when taking the rows.
    /// </summary>
    void Dispose()
    {
        mTempGo = null;
        cfgList = null;
        if (mbuildingData.Type == eBuildingType.Overlook)
        {
            for (int i = mInfoBar.childCount - 1; i >= 0; i--)
            {
                PoolManager.Instance.AddToPool("OverlookInfoItem", mInfoBar.GetChild(i).gameObject);
            }
        }
        else
        {
            for (int i = mInfoBar.childCount - 1; i >= 0; i--)
            {
                PoolManager.Instance.AddToPool("InfoItem" + mbuildingData.config.parameter.Count.ToString(), mInfoBar.GetChild(i).gameObject);
            }
        }
        // Reward rows are returned under the same pool name ShowRewardInfo took them with.
        for (int i = mRewardBar.transform.childCount - 1; i >= 0; i--)
        {
            PoolManager.Instance.AddToPool("InfoRewarItem", mRewardBar.transform.GetChild(i).gameObject);
        }

    }
}
