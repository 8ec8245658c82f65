/*
 * Drives the building-construction screen: a drag panel lists the BuildingConfig entries for the
 * currently selected grid's type, greys out entries that are locked or at their build limit, and
 * on selection shows the description, a count or unlock condition, and a preview model parented
 * under the grid. Start gives the drag panel two callbacks, SetBuildingItem to draw each entry and
 * SelectBuilding to react to the chosen one, and caches tweens and labels. Enable and Back both go
 * through SetData, which fills the panel and picks the entry to select. SelectBuilding stores
 * buildingConfig, isUnlock, isCanBuild and summaryText, and OnClickConstruction reads them to
 * either open the second-step view or show summaryText as an alert. The preview model stays alive
 * until another selection, the resource title's callback or Destroy removes it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 建造界面
/// </summary>
[UI(Layer = UILayer.Default)]
public class ConstructionView : View
{
    //建造按钮
    private UISprite mBtn_ConstructionSpr;
    //建造按钮上Label
    private UILabel mLabContruction;
    //建造界面的介绍文本
    private UILabel mLabelSummary;
    //建造界面菜单文本
    private UILabel mLabelDes;
    //建造标题名修饰
    private UILabel mLabelBuildingName;
    //建造界面解锁条件
    private UILabel mLabelCondition;
    //建造界面背景图
    private UITexture mTexture;

    //建造建筑的配置表格数据
    private BuildingConfig buildingConfig;
    //建筑数据
    private GridData gridData;
    //建筑对象
    private GameObject buildingObj;

    /// <summary>
    /// Scrollable entry list; Start gives it SetBuildingItem to draw each entry and SelectBuilding
    /// to run when an entry is chosen.
    /// </summary>
    private DragPanel dragPanel;
    //是否解锁
    private bool isUnlock;
    //是否可以建造
    private bool isCanBuild;

    /// <summary>
    /// Reason text set by SelectBuilding when building is not possible; it fills mLabelSummary and
    /// is reused as the alert text in OnClickConstruction.
    /// </summary>
    private string summaryText;

    /// <summary>
    /// Normal and greyed atlases, fetched in Enable and cleared in Dormancy; SetBuildingItem picks
    /// one per entry depending on whether it can be built.
    /// </summary>
    private UIAtlas buildingAtlas;
    private UIAtlas buildingAtlasGrey;

    /// <summary>
    /// Handles returned by TweenLogic for the title, texture and bottom panel, played together when
    /// the view opens from a grid click.
    /// </summary>
    private List<int> tweenCodes;

    /// <summary>
    /// Handle for the building container's anim, played forward on every Enable.
    /// </summary>
    private int animCode;

    /// <summary>
    /// Reassigned for each registration in Start, so it ends up holding the bottom panel, which
    /// TweenCallback repositions.
    /// </summary>
    private Transform tweenTf = null;

    /// <summary>
    /// Config passed in on the last Enable that had data; reused when Enable is called again
    /// without data.
    /// </summary>
    private BuildingConfig buildingCfg;

    /// <summary>
    /// Grid-click flag from that same Enable, so a data-less Enable replays the tweens the same
    /// way.
    /// </summary>
    private bool isClickGridTemp;

    protected override void Start()
    {
        // The same container is fetched again below as the target of the anim.
        GameObject beginnerTweenItem = GetChild("Bottom/Tween/BuildingContainer");
        dragPanel = beginnerTweenItem.GetComponent<DragPanel>();
        dragPanel.InitDragPanel(SetBuildingItem, SelectBuilding);

        tweenCodes = new List<int>();

        tweenTf = FindChild("Top/Title_Name");
        tweenCodes.Add(TweenLogic.Instance.AddTween(tweenTf));

        tweenTf = FindChild("Top/Texture");
        tweenCodes.Add(TweenLogic.Instance.AddTween(tweenTf));

        tweenTf = FindChild("Bottom/Tween");
        tweenCodes.Add(TweenLogic.Instance.AddTween(tweenTf));

        GameObject beginnerTween = GetChild("Bottom/Tween/BuildingContainer");
        animCode = TweenLogic.Instance.AddAnim(beginnerTween);

        //建造按钮
        mBtn_ConstructionSpr = GetChild("Bottom/Tween/Btn_Construction").GetComponent<UISprite>();
        //建造按钮上Label
        mLabContruction = GetChild("Bottom/Tween/Btn_Construction/Label").GetComponent<UILabel>();
        //建造界面的介绍文本
        mLabelSummary = GetChild("Bottom/Tween/Info_bg/Label").GetComponent<UILabel>();
        //建造界面菜单文本
        mLabelDes = GetChild("Bottom/Tween/Info_bg/Label_des").GetComponent<UILabel>();
        //建造标题名修饰 Label_Name
        mLabelBuildingName = GetChild("Top/Title_Name/Label_BuildName").GetComponent<UILabel>();
        //建造界面解锁条件
        mLabelCondition = GetChild("Bottom/Tween/Spr_Condition/Label_Condition").GetComponent<UILabel>();
        //建造界面背景图
        mTexture = GetChild("Top/Texture").GetComponent<UITexture>();

        // The as cast yields null if the loaded asset is missing or is not a Texture.
        mTexture.mainTexture = Resources.Load("Texture/jianzhuzhezhao") as Texture;

        mLabContruction.text = LanguageManager.Instance.GetLanguage("BUILDLABEL");
    }

    protected override void Enable(params object[] data)
    {
        // Plain assignment rather than += keeps a single click handler however many times the view
        // is enabled.
        UIEventListener.Get(mBtn_ConstructionSpr.gameObject).onClick = OnClickConstruction;

        //我的城市界面回调
        ResourceTitleCallback title = delegate
        {
            // Closing through the resource title removes the preview model before switching back
            // to the main UI.
            if (buildingObj != null)
            {
                GameObject.DestroyImmediate(buildingObj);
                buildingObj = null;
            }
            UIManager.Instance.HideView("ResourceTitleView");
            UIManager.Instance.ShowView("MainUIView");

            Message.instance.Send(2002, new object[0]);
        };

        UIManager.Instance.ShowView("ResourceTitleView", title);

        buildingAtlas = ResourceManager.instance.GetAtlas("Building", "BuildingAtlas");
        buildingAtlasGrey = ResourceManager.instance.GetAtlas("Building", "BuildingAtlasGrey");

        // data[0] is the BuildingConfig to preselect and data[1] says whether the view was opened
        // from a grid click; both are saved for later data-less calls.
        if (data.Length > 0)
        {
            bool isClickGrid = (bool)data[1];
            isClickGridTemp = isClickGrid;
            buildingCfg = (BuildingConfig)data[0];
            SetData((BuildingConfig)data[0]);

            // During a guide the button is registered as a guide target and the opening tweens are
            // not played.
            if (GuideManager.instance.IsGuide)
            {
                AddGuide();
            }
            else if (isClickGrid)
            {
                TweenLogic.Instance.PlayTweens(tweenCodes, TweenCallback, true);
            }

            TweenLogic.Instance.PlayAnimForward(animCode, null, "ConstructionView");
        }
        else
        {
            // No arguments: rebuild the list with the config and click flag saved from the last
            // call that had data.
            SetData(buildingCfg);

            if (GuideManager.instance.IsGuide)
            {
                AddGuide();
            }
            else if(isClickGridTemp)
            {
                TweenLogic.Instance.PlayTweens(tweenCodes, TweenCallback, true);
            }

            TweenLogic.Instance.PlayAnimForward(animCode, null, "ConstructionView");
        }

        UIManager.Instance.ReDraw();
    }

    private void TweenCallback(float t)
    {
        // Places the bottom panel at y 260 once the tweens report back.
        tweenTf.localPosition = new Vector3(0, 260, 0);
        UIManager.Instance.ReDraw();
    }

    public override void Back()
    {
        // Returning to this view rebuilds the list with the last selected config, so the same
        // entry is selected again.
        SetData(buildingConfig);
    }

    private void AddGuide()
    {
        // The construction button is the target for all three guide steps.
        GameObject buildGo = mBtn_ConstructionSpr.gameObject;
        GuideManager.instance.Add((int)GuideType.Bag_Building, buildGo);
        GuideManager.instance.Add((int)GuideType.TeamForTask_Building, buildGo);
        GuideManager.instance.Add((int)GuideType.TeamForCheck_Building, buildGo);
    }

    protected override void Dormancy()
    {
        // Mirrors AddGuide so the button stops being a guide target while the view is hidden.
        GuideManager.instance.Remove((int)GuideType.Bag_Building);
        GuideManager.instance.Remove((int)GuideType.TeamForTask_Building);
        GuideManager.instance.Remove((int)GuideType.TeamForCheck_Building);
        dragPanel.ResetDragItem();

        buildingAtlas = null;

        buildingAtlasGrey = null;
        if (gridData != null)
        {
            gridData = null;
        }
    }

    public override void Destroy()
    {
        // DestroyImmediate removes the preview model at once instead of at the end of the frame.
        if (buildingObj != null)
        {
            GameObject.DestroyImmediate(buildingObj);
            buildingObj = null;
        }
    }

    private void OnClickConstruction(GameObject go)
    {
        // buildingConfig is set only by SelectBuilding, so the button does nothing until an entry
        // has been selected.
        if (buildingConfig != null)
        {
            if (isUnlock && isCanBuild)
            {
                GridData grid = gridData;
                // Passes the selected config and the preview model on to the second-step view.
                UIManager.Instance.ShowView("BuildingConstructionSecView", buildingConfig, buildingObj);
            }
            else
            {
                // summaryText holds the reason SelectBuilding found: an unmet unlock condition or
                // a reached build limit.
                UIManager.AlertView(summaryText, 260);
            }
        }
    }
    /// <summary>
    /// 选择建造次序
    /// </summary>
    /// <param name="config"></param>
    private void SetData(BuildingConfig config)
    {
        // The grid is read from the database on every call, so the list follows whichever grid is
        // currently selected there.
        gridData = DatabaseManager.BuildingDatabase.gridData;
        eBuildingGrid eBuild = gridData.Type;

        List<BuildingConfig> builds = DatabaseManager.BuildingDatabase.GetBuildingConfigs(eBuild);

        List<object> buildInfo = new List<object>();

        int selectIndex = 0;
        // config is matched by reference; if it is not in the list, selectIndex stays 0.
        for (int i = 0, max = builds.Count; i < max; i++)
        {
            if (config == builds[i])
            {
                selectIndex = i;
            }
            buildInfo.Add(builds[i]);
        }

        dragPanel.SetItemInfo(buildInfo);

        // With no config, the first buildable entry is preferred over index 0.
        if (config == null)
        {
            selectIndex = SelectPriorBuild(builds);
        }

        dragPanel.SetItemData(selectIndex);

        UIManager.Instance.ReDraw();
    }

    /// <summary>
    /// 优先显示可建造
    /// </summary>
    /// <param name="builds"></param>
    /// <returns></returns>
    private int SelectPriorBuild(List<BuildingConfig> builds)
    {
        // Returns the first index whose unlock condition holds and whose built count is below its
        // maximum. For example, counts 2/2 then 0/1 give index 1. When nothing qualifies,
        // including an empty list, it returns 0.
        for (int i = 0; i < builds.Count; i++)
        {
            bool isUnlock = DatabaseManager.BuildingDatabase.IsBuildCondition(builds[i]);

            if (isUnlock)
            {
                int maxBuildCount = DatabaseManager.BuildingDatabase.GetCastleBuildingCount(builds[i].buildingType);
                int buildCount = DatabaseManager.BuildingDatabase.GetBuildingCount((eBuildingType)builds[i].buildingType);

                if (buildCount < maxBuildCount)
                {
                    return i;
                }
            }
        }

        return 0;
    }

    private void SetBuildingItem(GameObject go, object data)
    {
        // data is one of the configs handed to SetItemInfo; for type 102 it is swapped below.
        BuildingConfig buildConfig = data as BuildingConfig;

        //建筑图标
        UISprite sprBuildIcon = go.transform.Find("BuildIcon").GetComponent<UISprite>();
        sprBuildIcon.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(buildConfig.icon).pathWithName;

        //建筑底图
        UISprite sprBuildBg = go.transform.Find("Spr_Bg").GetComponent<UISprite>();

        // For type 102 the config advances with the number of castle levels present: one gives
        // CastleLevel2, two or more give CastleLevel3, and none keeps the original config.
        if ((short)buildConfig.buildingType == 102)
        {
            BuildingData castle = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.CastleLevel1);
            BuildingData castle2 = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.CastleLevel2);
            BuildingData castle3 = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.CastleLevel3);

            int count = (castle != null ? 1 : 0) + (castle2 != null ? 1 : 0) + (castle3 != null ? 1 : 0);

            if (count == 1)
            {
                buildConfig = DatabaseManager.BuildingDatabase.GetBuildingConfig(eBuildingType.CastleLevel2);
            }
            else if (count >= 2)
            {
                buildConfig = DatabaseManager.BuildingDatabase.GetBuildingConfig(eBuildingType.CastleLevel3);
            }
        }

        bool isUnlock = DatabaseManager.BuildingDatabase.IsBuildCondition(buildConfig);

        if (isUnlock)
        {
            int maxBuildCount = DatabaseManager.BuildingDatabase.GetCastleBuildingCount(buildConfig.buildingType);
            int buildCount = DatabaseManager.BuildingDatabase.GetBuildingCount((eBuildingType)buildConfig.buildingType);

            // For types 102, 122 and 123 the limit is fixed at 3 and the count is the number of
            // castle levels present. For example, levels 1 and 2 built gives 2 < 3, so the entry
            // is still buildable.
            if ((short)buildConfig.buildingType == 102
                    || (short)buildConfig.buildingType == 122
                    || (short)buildConfig.buildingType == 123)
            {
                maxBuildCount = 3;

                BuildingData castle = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.CastleLevel1);
                BuildingData castle2 = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.CastleLevel2);
                BuildingData castle3 = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.CastleLevel3);

                buildCount = (castle != null ? 1 : 0) + (castle2 != null ? 1 : 0) + (castle3 != null ? 1 : 0);
            }

            bool isCanBuild = buildCount < maxBuildCount;

            if (isCanBuild)
            {
                sprBuildIcon.atlas = buildingAtlas;
                sprBuildBg.atlas = buildingAtlas;
            }
            else
            {
                sprBuildIcon.atlas = buildingAtlasGrey;
                sprBuildBg.atlas = buildingAtlasGrey;
            }
        }
        else
        {
            // Locked entries are drawn with the grey atlas whatever their count.
            sprBuildIcon.atlas = buildingAtlasGrey;
            sprBuildBg.atlas = buildingAtlasGrey;
        }

        UIManager.Instance.ReDraw();
    }

    #region CallBack
    /// <summary>
    /// 设置介绍，条件
    /// </summary>
    /// <param name="obj"></param>
    private void SelectBuilding(GameObject obj, object data)
    {
        SoundManager.instance.Play(5, null);

        // Kept for OnClickConstruction and Back; for type 102 it is replaced below by the config
        // of the next castle level.
        buildingConfig = (BuildingConfig)data;

        if ((short)buildingConfig.buildingType == 102)
        {
            BuildingData castle = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.CastleLevel1);
            BuildingData castle2 = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.CastleLevel2);
            BuildingData castle3 = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.CastleLevel3);

            int count = (castle != null ? 1 : 0) + (castle2 != null ? 1 : 0) + (castle3 != null ? 1 : 0);

            if (count == 1)
            {
                buildingConfig = DatabaseManager.BuildingDatabase.GetBuildingConfig(eBuildingType.CastleLevel2);
            }
            else if (count >= 2)
            {
                buildingConfig = DatabaseManager.BuildingDatabase.GetBuildingConfig(eBuildingType.CastleLevel3);
            }
        }

        string language = string.Empty;

        // Type 124 reads its text from the description key and every other type from des; <br>
        // markers become line breaks for the label.
        if (buildingConfig.buildingType == 124)
        {
            language = LanguageManager.Instance.GetLanguage(buildingConfig.description.ToString()).Replace("<br>", "\n");
        }
        else
        {
            language = LanguageManager.Instance.GetLanguage(buildingConfig.des.ToString()).Replace("<br>", "\n");
        }

        mLabelDes.text = language;
        mLabelDes.color = ColorWordData.mColorGrey;
        mLabelSummary.color = ColorWordData.mColorGrey;

        mLabelBuildingName.text = LanguageManager.Instance.GetLanguage(buildingConfig.name.ToString());

        //实例化模型
        if (buildingObj != null)
        {
            // Replaces the previous preview; Destroy takes effect at the end of the frame, unlike
            // the DestroyImmediate used when closing.
            GameObject.Destroy(buildingObj);
            buildingObj = null;
        }

        string res = ConfigManager.Instance.GetConfig<ArtsConfig>(buildingConfig.res).pathWithName;

        // The prefab path is the art config's pathWithName under Prefabs/Building/.
        buildingObj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Building/" + res));

        // Dormancy clears gridData, so it is reloaded here when still null.
        if (gridData == null)
        {
            gridData = DatabaseManager.BuildingDatabase.gridData;
        }
        // Parents the preview model under the grid's transform.
        GameUtils.SetTransform(buildingObj.transform, gridData.transform, true);

        //判断解锁条件
        isUnlock = DatabaseManager.BuildingDatabase.IsBuildCondition(buildingConfig);

        if (isUnlock)
        {
            int maxBuildCount = DatabaseManager.BuildingDatabase.GetCastleBuildingCount(buildingConfig.buildingType);
            int buildCount = DatabaseManager.BuildingDatabase.GetBuildingCount((eBuildingType)buildingConfig.buildingType);

            if ((short)buildingConfig.buildingType == 102
                || (short)buildingConfig.buildingType == 122
                || (short)buildingConfig.buildingType == 123)
            {
                maxBuildCount = 3;

                BuildingData castle = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.CastleLevel1);
                BuildingData castle2 = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.CastleLevel2);
                BuildingData castle3 = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.CastleLevel3);

                buildCount = (castle != null ? 1 : 0) + (castle2 != null ? 1 : 0) + (castle3 != null ? 1 : 0);
            }

            #region 可以建造多个
            bool isCanBuild = buildCount < maxBuildCount;
            // For example, 1 built of 3 shows the BUILDING_COUNT text followed by ":1/3".
            mLabelCondition.text = LanguageManager.Instance.GetLanguage("BUILDING_COUNT") + ":" + buildCount + "/" + maxBuildCount.ToString();

            // The local variable shadows the field; this copies it into the field for
            // OnClickConstruction.
            this.isCanBuild = isCanBuild;

            if (isCanBuild)
            {
                mBtn_ConstructionSpr.spriteName = "Btn_blue";
                mLabelSummary.gameObject.SetActive(false);
            }
            else
            {
                mBtn_ConstructionSpr.spriteName = "Btn_gray";
                mLabelSummary.gameObject.SetActive(true);

                // A positive result is formatted into the CastleLevel text; zero or less falls
                // back to the BuildingCountLimit text.
                int castleLevel = DatabaseManager.BuildingDatabase.GetCastleLevelByBuildNextCount(buildingConfig.buildingType);
                if (castleLevel > 0)
                {
                    summaryText = string.Format(LanguageManager.Instance.GetLanguage("CastleLevel"), castleLevel);
                    mLabelSummary.color = Color.red;
                }
                else
                {
                    summaryText = LanguageManager.Instance.GetLanguage("BuildingCountLimit");
                    mLabelSummary.color = Color.red;
                }
            }
            #endregion
        }
        else
        {
            mBtn_ConstructionSpr.spriteName = "Btn_gray";
            mLabelSummary.gameObject.SetActive(true);

            mLabelCondition.text = LanguageManager.Instance.GetLanguage("NotUnlock");

            // Each condition key is parsed as a building type and its value is a required level. A
            // missing building gives the Need text and a level below the value gives the
            // UpdateCondition text. Each unmet condition overwrites summaryText, so the last one
            // is shown.
            foreach (var i in buildingConfig.condition)
            {
                BuildingData buildData = GetSuperLevelBuilding((eBuildingType)int.Parse(i.Key));
                if (buildData == null)
                {
                    BuildingConfig config = DatabaseManager.BuildingDatabase.GetBuildingConfig((eBuildingType)int.Parse(i.Key));
                    summaryText = LanguageManager.Instance.GetLanguage("Need")
                        + LanguageManager.Instance.GetLanguage(config.name.ToString()) + i.Value;
                }
                else if (buildData.Level < i.Value)
                {
                    BuildingConfig config = DatabaseManager.BuildingDatabase.GetBuildingConfig((eBuildingType)int.Parse(i.Key));
                    summaryText = string.Format(LanguageManager.Instance.GetLanguage("UpdateCondition"),
                     LanguageManager.Instance.GetLanguage(config.name.ToString()), i.Value);
                }

                mLabelSummary.color = Color.red;
            }
        }

        // In the buildable case summaryText is not reassigned, but the label is hidden then.
        mLabelSummary.text = summaryText;

        UIManager.Instance.ReDraw();
    }

    #endregion

    /// <summary>
    /// 获取模块等级最大的建筑
    /// </summary>
    /// <param name="type"> 模块类型</param>
    /// <returns></returns>
    public BuildingData GetSuperLevelBuilding(eBuildingType type)
    {
        // Picks the highest-level entry of that type in buildingDic. Only when none is found does
        // it search otherBuildings, where the last match wins. It returns null when neither
        // collection has the type.
        BuildingData data = null;

        Dictionary<int, BuildingData> dataList = DatabaseManager.BuildingDatabase.buildingDic;
        List<BuildingData> other = DatabaseManager.BuildingDatabase.otherBuildings;
        foreach (KeyValuePair<int, BuildingData> i in dataList)
        {
            if (i.Value.Type == type)
            {
                if (data == null)
                {
                    data = i.Value;
                }
                else if (data.Level < i.Value.Level)
                {
                    data = i.Value;
                }
            }
        }

        if (data == null)
        {
            for (int i = 0; i < other.Count; i++)
            {
                if (other[i].Type == type)
                {
                    data = other[i];
                }
            }
        }

        return data;
    }
}
