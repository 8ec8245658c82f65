/*
 * Lets an alliance member browse the alliance buildings, see each one's 3D model, count and
 * requirements, and start placing one on the map. A DragPanel holds the list: SetBuilding paints
 * each entry grey or colored, and SelectBuilding loads the model and fills the labels for the
 * chosen entry. IsConstruct and SetLockInfo leave their message in summaryText, which the labels
 * show and OnClickConstruction reuses for alerts. Atlases are fetched on Enable and dropped on
 * Dormancy, along with the model.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[UIAttribute(Layer = UILayer.Secondary, IsFull = true)]
public class AllianceConstructView : View {

	// 按钮控制
	private UISprite mBtnSpr = null;
	private UILabel mLabBtn = null;

	// 文吧
	private UILabel mLabSummary = null;
	private UILabel mLabScore = null;
	private UILabel mLabBuildingName = null;
	private UILabel mLabCondition = null;

	// 当前选择建筑
	private UIAtlas buildingAtlas = null;
	private UIAtlas buildingAtlasGrey = null;
	private DragPanel dragPanel = null;
	private List<AllianceBuildingConfig> cfgList;
	private AllianceBuildDatabase database;
	private AllianceBuildingConfig cfgData;

	// 3D 模型
	private Transform modelParent = null;
	private GameObject buildModel = null;
	private Transform viewBg = null;

	private int current; // 当前数量
	private int max; // 最大数量
	private bool isLock;
	/// <summary>
	/// Only updated for buildings below their count limit; OnClickConstruction checks the lock and
	/// full cases before reading it.
	/// </summary>
	private bool isConstruct = false;	// 是否可以建造建筑
	/// <summary>
	/// Message from the last IsConstruct or SetLockInfo call, reused for alerts on click.
	/// </summary>
	private string summaryText;

	protected override void Start()
	{
		database = DatabaseManager.AllianceBuildDatabase;

		mBtnSpr = GetChild("Bottom/Btn_Construction").GetComponent<UISprite>();
		mLabBtn = GetChild("Bottom/Btn_Construction/Label").GetComponent<UILabel>();

		mLabSummary = GetChild("Bottom/Info_bg/Label").GetComponent<UILabel>();
		mLabScore = GetChild("Bottom/Info_bg/ScoreTitle").GetComponent<UILabel>();
		mLabBuildingName = GetChild("Top/Title/Label_Title").GetComponent<UILabel>();
		mLabCondition = GetChild("Bottom/Spr_Condition/Label_Condition").GetComponent<UILabel>();

		UIEventListener.Get(mBtnSpr.gameObject).onClick = OnClickConstruction;
		GameObject go = GetChild("Top/Btn_Back");
		UIEventListener.Get(go).onClick = OnClickBack;

		dragPanel = GetChild("Bottom/BuildingContainer").GetComponent<DragPanel>();
		dragPanel.InitDragPanel(SetBuilding, SelectBuilding);

		modelParent = GetChild("Top/Model").transform;
		viewBg = GetChild("Top/bg").transform;
		go = (GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/UI/AllanceConstructViewBg"));
		TransformUtil.Reset(go.transform, viewBg);
	}

	protected override void Adaptive()
	{
		// Pushes the model down by half of the extra screen height, clamped to -520..-400. For
		// example, 100 extra pixels give -410 - 50 = -460, 300 give -560 and then -520, and a
		// screen 40 shorter gives -390 and then -400.
		var height = GameMain.deviceHeight - GameMain.designHeight;
		var preY = - 410;	
		preY -= height >> 1;
		preY = Mathf.Clamp(preY, -520, - 400);
		Expand.SetLocalPositionY(modelParent, preY);
	}

	protected override void Enable(params object[] data)
	{
		buildingAtlas = ResourceManager.instance.GetAtlas("Building", "BuildingAtlas");
		buildingAtlasGrey = ResourceManager.instance.GetAtlas("Building", "BuildingAtlasGrey");

		AllianceBuildingConfig cfg = null;
		if (data.Length > 0)
		{
			cfg = (AllianceBuildingConfig)data[0];
		}

		// Lists one config per value of firstConfigDict, in the dictionary's value order.
		cfgList = new List<AllianceBuildingConfig>(database.firstConfigDict.Values);
		List<object> _list = new List<object>();
		for (int i = 0; i < cfgList.Count; i++) {
			_list.Add(cfgList[i]);
		}
		dragPanel.SetItemInfo(_list);

		// Starts on the passed config's position in the list, or on the first entry when none is
		// passed.
		int index = (cfg != null ) ? cfgList.IndexOf(cfg) : 0;
		dragPanel.SetItemData(index);
	}

	protected override void Dormancy()
	{
		dragPanel.ResetDragItem();
		DestroyModel();
		buildingAtlas = null;
		buildingAtlasGrey = null;
	}

	private void SetBuilding(GameObject go, object data)
	{
		AllianceBuildingConfig cfg = (AllianceBuildingConfig)data;

		var iconSpr = go.transform.Find("BuildIcon").GetComponent<UISprite>();
		ArtsConfig config = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.icon);
		iconSpr.spriteName = config != null ? config.pathWithName : "Icon_duantiechang";

		// 背景
		var bgSpr = go.transform.Find("Spr_Bg").GetComponent<UISprite>();
		// 判断建筑能否建造
		int alliBuildNum = database.GetBuildCount((eAlliBuildType)cfg.buildingType);
		int maxBuildNum = database.GetMaxBuildCount(cfg.buildingType);
		string condition;
		int conditionLevel;
		bool isCondition = database.IsBuildCondition(cfg, out condition, out conditionLevel);

		// The entry turns grey when the count limit is reached or a building requirement fails;
		// other requirements only show on selection.
		if (alliBuildNum >= maxBuildNum || isCondition == false)
		{
			bgSpr.atlas = iconSpr.atlas = buildingAtlasGrey;
		}
		else
		{
			bgSpr.atlas = iconSpr.atlas = buildingAtlas;
		}
	}


	private void SelectBuilding(GameObject obj, object data) {

		// Resets the score label and summary layout first, since ShowCurrentBuildNeedScore may
		// show the score and shift both labels for this entry.
		mLabScore.gameObject.SetActive(false);
		mLabSummary.transform.localPosition = Vector3.zero;

		cfgData = (AllianceBuildingConfig)data;

		SetBuildModel(cfgData.buildingType);
		
		mLabBuildingName.text = LanguageManager.Instance.GetLanguage(cfgData.name.ToString());
		current = database.GetBuildCount((eAlliBuildType)cfgData.buildingType);
		max = database.GetMaxBuildCount(cfgData.buildingType);
		// A limit of 0 means the building is treated as locked.
		isLock = max == 0;

		if (isLock)
		{
			SetLockInfo();
		}
		else
		{
			mLabCondition.text = string.Format("{0}:{1}/{2}", LanguageManager.Instance.GetLanguage("BUILDING_COUNT"), current, max);

			// At the limit the button reads SKIP and stays blue; OnClickConstruction then jumps to
			// the existing building for allowed types.
			if (current >= max)
			{
				mLabSummary.text = LanguageManager.Instance.GetLanguage(cfgData.description.ToString());
				mLabSummary.color = ColorWordData.mColorGrey;
				mLabBtn.text = LanguageManager.Instance.GetLanguage("SKIP");
				mBtnSpr.spriteName = "Btn_blue";
			}
			else
			{
				//判断是否满足建造条件
				int alliMemberNum = DatabaseManager.AllianceDatabase.GetAlliMemberNum();
				int alliScore = (int)DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.AllianceCredits);

				// IsConstruct also sets summaryText, so it must run before the label reads it.
				isConstruct = IsConstruct(cfgData, alliMemberNum, alliScore);

				mLabSummary.text = summaryText;
				mLabSummary.color = isConstruct ? ColorWordData.mColorGrey : Color.red;
				mLabBtn.text = LanguageManager.Instance.GetLanguage("BUILDLABEL");
				mBtnSpr.spriteName = isConstruct ? "Btn_blue" : "Btn_gray";
			}
		}
	}


	// 3D模型
	void SetBuildModel(int buildType)
    {
		DestroyModel();
		float scaleDate = 1.0f;
		eAlliBuildType type = (eAlliBuildType)buildType;
		string path = "Prefabs/Map/MapAlliance";
		// The alliance base loads Prefabs/Map/MapAlliance; any other type N loads
		// Prefabs/Map/MapAllianceN.
		path = type == eAlliBuildType.AllianceBase ? path : string.Format("{0}{1}", path, buildType.ToString());
		buildModel = (GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(path));
		TransformUtil.Reset(buildModel.transform, modelParent);
		buildModel.transform.localPosition = Vector3.forward;
		// The Flag model's FlagWave component is turned off if found, and the 1.5 scale set here
		// survives the switch, which has no Flag case.
		if (type == eAlliBuildType.Flag) {
			FlagWave wave = buildModel.transform.Find("Flag").GetComponent<FlagWave>();
			if (wave != null) {
				wave.enabled = false;
			}
			scaleDate = 1.5f;
		}
		switch (type) {
		case eAlliBuildType.CofC:
			buildModel.transform.localPosition = new Vector3(0, 0.7f, 0.4f);
			scaleDate = 1.35f;
			break;
		case eAlliBuildType.SuperGoldOre:
			buildModel.transform.localPosition = new Vector3(0f, 0f, 1.5f);
			scaleDate = 1.3f;
			break;
		case eAlliBuildType.SuperIronOre:
			scaleDate = 1.05f;
			break;
		case eAlliBuildType.SuperQuarry:
			scaleDate = 1.3f;
			break;
		case eAlliBuildType.Warehouse:
			buildModel.transform.localScale = new Vector3(1.4f, 1.3f, 1.4f);
			break;
		case eAlliBuildType.AllianceBase:
			scaleDate = 1.5f;
			break;
		case eAlliBuildType.SuperSawmill:
			scaleDate = 1.2f;
			break;
		}
       	// Warehouse keeps the uneven scale set in the switch; every other type gets the uniform
       	// scale, which is 1 unless a case changed it.
       	if (type != eAlliBuildType.Warehouse) {
			buildModel.transform.localScale = Vector3.one * scaleDate;
		}
       // Layer 5 is Unity's built-in UI layer; the model and each object GetGameObjectRecursive
       // collects from it are moved onto it.
       buildModel.layer = 5;
       List<GameObject> lst = new List<GameObject>();
       GameUtils.GetGameObjectRecursive(buildModel, lst);
       for (int i = 0; i < lst.Count; i++)
       {
           lst[i].layer = 5;
       }

    }

	void DestroyModel()
	{
		if (buildModel != null) {
			// DestroyImmediate removes the old model at once, before a new one is instantiated
			// under the same parent.
			UnityEngine.Object.DestroyImmediate(buildModel);
			buildModel = null;
		}
	}

	private void SetLockInfo()
	{
		mLabCondition.text = LanguageManager.Instance.GetLanguage("NotUnlock");

		ShowCurrentBuildNeedScore(cfgData);

		// The level shown comes from the condition keyed "1001", which must exist whenever there
		// are conditions; with no conditions, summaryText keeps its value from an earlier
		// selection.
		if (cfgData.condition.Count > 0) {

			int alliLv = cfgData.condition["1001"];
			summaryText = string.Format(LanguageManager.Instance.GetLanguage("NeedAlliBaseLevel"), alliLv);
		}

		mLabSummary.text = summaryText;
		mLabSummary.color = Color.red;
		mLabBtn.text = LanguageManager.Instance.GetLanguage("BUILDLABEL");
		mBtnSpr.spriteName = "Btn_gray";
	}

	private void ShowCurrentBuildNeedScore(AllianceBuildingConfig cfg)
	{
		// Nothing is shown for a rebuild, which leaves the score label hidden and the summary at
		// the position SelectBuilding set.
		if (isReConstruct(cfg)) {
			return;
		}

		int alliScore = (int)DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.AllianceCredits);
		int __score = cfgData.buildingExpend;
		// Credits below the cost are tinted red; for example, 300 against 500 gives "…:
		// [ff0000]300[ffffff]/500".
		string color = alliScore < __score ? "[ff0000]" : string.Empty;

		mLabScore.gameObject.SetActive(true);
		// The score goes 28 units above and the summary 28 below, so the two labels sit apart.
		mLabScore.transform.localPosition = new Vector3(0, 28, 0);
		if (isReConstruct(cfg)) {
			__score = 0;
		}
		mLabScore.text =  LanguageManager.Instance.GetLanguage("AllianceScoreTitle") + " : " + color + alliScore + "[ffffff]/" + __score;
		mLabSummary.transform.localPosition = new Vector3(0, -28, 0);
	}

	private bool isReConstruct(AllianceBuildingConfig cfg)
	{
		int id = cfgData.id;
		// Only these config ids are checked with the database; a non-null key from IsReConstruct
		// counts as a rebuild, and every other id returns false.
		if (id == 10010 || id == 10011 || id == 10012 || id == 10013 || id == 10014 || id == 10015 || id == 10070 || id == 10071 || id == 10080 || id == 10090 || id == 10100) {
			
			byte[] key = DatabaseManager.AllianceBuildDatabase.IsReConstruct(id);
			if (key != null) {
				return true;
			}
		}
		return false;
	}

	// 建造建筑的条件
	private bool IsConstruct(AllianceBuildingConfig cfg, int alliMemberNum, int alliScore)
	{
		// Checks run in order and the first failure writes its message to summaryText; success
		// writes the building description instead.
		ShowCurrentBuildNeedScore(cfg);
		// A config with isChose 2 is refused while HasResBuild reports a resource building.
		if (cfg.isChose == 2 && database.HasResBuild()) {
			summaryText = LanguageManager.Instance.GetLanguage("ConstructAlliBuildTip5");
			return false;
		}

		// 部长以上
		Player player = DatabaseManager.PlayerDatabase.Player;
		if (player.alliancePos != 1 && player.alliancePos != 2) {
			summaryText = LanguageManager.Instance.GetLanguage("ConstructAlliBuildTip1");
			return false;
		}

		// 建筑中心等级不够
		string needBuild;
		int needLv;
		if (DatabaseManager.AllianceBuildDatabase.IsBuildCondition(cfg, out needBuild, out needLv) == false) {
			summaryText = string.Format(LanguageManager.Instance.GetLanguage("NeedBuildLevelTip"), needLv, needBuild);
			return false;
		}

		// 驻防人数不够
		if (cfg.buildingType == 1001) {
			// Member count is only checked for building type 1001, against an AlliancePopulation
			// parameter that must parse as an int.
			int popNum = int.Parse(LanguageManager.Instance.GetParameter("AlliancePopulation"));
			if (alliMemberNum < popNum) {
				summaryText = string.Format(LanguageManager.Instance.GetLanguage("ConstructAlliBuildTip3"), popNum);
				return false;
			}
		}
		
		// 积积分不够
		if (alliScore < cfg.buildingExpend && isReConstruct(cfg) == false) {
			summaryText = string.Format(LanguageManager.Instance.GetLanguage("AllianceTechLackAlertTip"), cfg.buildingExpend);
			return false;
		}

		summaryText = LanguageManager.Instance.GetLanguage(cfg.description.ToString());
		return true;
	}

	// 建造建筑
	void OnClickConstruction(GameObject go)
	{
		eAlliBuildType type = (eAlliBuildType)cfgData.buildingType;
		// Only these types, or configs with isChose 2, pass this check; all others get the locked
		// alert.
		if (type == eAlliBuildType.AllianceBase || type == eAlliBuildType.Flag || cfgData.isChose == 2 || type == eAlliBuildType.Warehouse || type == eAlliBuildType.CofC) {
			
		} else {
			UIManager.AlertView(LanguageManager.Instance.GetLanguage("LockAllianceBuild"), 260);
			return;
		}

		if (isLock) {
			UIManager.AlertView(summaryText, 260);
			return;
		}
		
		//判断是否建造已满
		if (current >= max) {
			// At the limit, the click jumps to the existing building's position instead, going
			// back to the player's own server when on another one.
			AllianceBuildData data = database.GetSuperBuid((eAlliBuildType)cfgData.buildingType);
			if (DatabaseManager.WorldMapDatabase.isCrossServer) {
				DatabaseManager.MapDatabase.JumpOtherServerMap(DatabaseManager.WorldMapDatabase.myServerId, data.posX, data.posY);
			} else {
				Message.instance.Send(2008, JumpType.MapPos, data.posX, data.posY);
				UIManager.Instance.ShowView("MainUIView");
			}
			UIManager.Instance.HideView("AllianceConstructView");
			return;
		}

		// 不符合建造条件
		if (isConstruct == false) {
			UIManager.AlertView(summaryText, 260);
			return;
		}
		
		//判断是否跨服
		if (DatabaseManager.WorldMapDatabase.isCrossServer) {
			UIManager.AlertView(LanguageManager.Instance.GetLanguage("CrossingFunc"), 260);
			return;
		}


		// 跳转到地图建造
		UIManager.Instance.HideView("AllianceConstructView");
		UIManager.Instance.ShowView("MainUIView");
		// The build flag and config id are set before the jump message is sent.
		MapDatabase.isAllianceBuild = true;
		DatabaseManager.AllianceBuildDatabase.buildingId = cfgData.id;
		Player player = DatabaseManager.PlayerDatabase.Player;
		Message.instance.Send(2008, JumpType.MapPos, player.posX, player.posY);
	}


	private void OnClickBack(GameObject go)
	{
		UIManager.Instance.HideView("AllianceConstructView");
		UIManager.Instance.ShowView<AllianceManageView>("AllianceManageView");
	}
}
