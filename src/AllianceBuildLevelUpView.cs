/*
 * Shows what an alliance building needs before it can be upgraded and lets the player request the
 * upgrade. Enable reads the passed config, occupancy code, building key and score flag, fills the
 * title and unlock icons, registers for message 9055 and requests build data. When 9055 arrives,
 * SetCondition lays out one pooled row per config condition plus a score row, and decides whether
 * the upgrade button is active. Dormancy unregisters and returns every row to the pool.
 */
using UnityEngine;
using System.Collections.Generic;


[UIAttribute(Layer=UILayer.Secondary, IsFull = false)]
public class AllianceBuildLevelUpView : View,IMessage {
	
	private UIScrollView mScroll = null;
	private UIGrid mGrid = null;
	private UILabel mLabTitle = null;
	private UISprite mBtnLevelUp = null;
	private UILabel mLabEnemyOccupy = null;
	private UISprite iconLeft;// 解锁建筑 - 建筑图标左
	private UISprite iconRight;// 解锁建筑 - 建筑图标右
	private UILabel mUpdateLabel = null;

	
	private AllianceBuildingConfig config;
	private bool isSelfOccupy;
	/// <summary>
	/// Key of the building, sent unchanged with the upgrade request.
	/// </summary>
	private byte[] iBuildKey;
	private List<AllianceBuildConditionItem> items = null;

	/// <summary>
	/// Stays true only when every condition row returned an empty state string; tipText holds the
	/// first non-empty one.
	/// </summary>
	private bool isLevelUp = false;
	private string tipText = string.Empty;
	private bool isNeedScore = true;

	protected override void Start()
	{
		items = new List<AllianceBuildConditionItem>();
		mScroll = GetChild("Center/ConditionBg/ScrollView").GetComponent<UIScrollView>();
		mGrid = GetChild("Center/ConditionBg/ScrollView/Grid").GetComponent<UIGrid>();
		mLabTitle = GetChild("Center/Spr_Title/Label").GetComponent<UILabel>();
		mBtnLevelUp = GetChild("Center/Btn_LevelUp").GetComponent<UISprite>();
		mLabEnemyOccupy = GetChild("Center/Lab_EnemyOccupy").GetComponent<UILabel>();
		iconLeft = GetChild("Center/buildLeft/Spr_Icon").GetComponent<UISprite>();
		iconRight = GetChild("Center/buiildRight/Spr_Icon").GetComponent<UISprite>();
		UIEventListener.Get(mBtnLevelUp.gameObject).onClick = OnClinkLevelUp;
		UIEventListener.Get(GetChild("Center/Btn_Back")).onClick = OnClinkBack;

		mUpdateLabel = GetChild("Center/Btn_LevelUp/Label_LevelUp").GetComponent<UILabel>();
		mUpdateLabel.text = LanguageManager.Instance.GetLanguage("LEVEL_UP");
		mLabEnemyOccupy.text = LanguageManager.Instance.GetLanguage("EnemyOccupy");
		UILabel label = GetChild("Center/UnlockLab").GetComponent<UILabel>();
		label.text = LanguageManager.Instance.GetLanguage("LevelUpUnLock");
		label = GetChild("Center/Spr_Title1/Label").GetComponent<UILabel>();
		label.text = LanguageManager.Instance.GetLanguage("LevelUpCondition");
	}

	protected override void Enable(params object[] data)
	{
		// Listening starts before the request goes out, so a 9055 message arriving in response is
		// handled.
		Message.instance.Add(9055, this);
		Client.Instance.ClientSender.AllianceBuildReq();
		config = (AllianceBuildingConfig)data[0];
		string tmpName = LanguageManager.Instance.GetLanguage(config.name.ToString());
		mLabTitle.text = string.Format(LanguageManager.Instance.GetLanguage("LevelUpAllianceBuild"), tmpName);

		int iIsHave = (int)data[1];
		// Occupancy codes 0 and 1 count as the player's own; any other code hides the upgrade
		// button and shows the enemy-occupied label.
		isSelfOccupy = iIsHave == 0 || iIsHave == 1;

		iBuildKey = (byte[])data[2];
		isNeedScore = (bool)data[3];
		mBtnLevelUp.gameObject.SetActive(isSelfOccupy);
		mLabEnemyOccupy.gameObject.SetActive(!isSelfOccupy);
		AllianceBuildingConfig upConfig = DatabaseManager.AllianceBuildDatabase.GetBuildConfig(config.upgradeTo);
		List<int> unLockBuilds = upConfig.unlookTips;
		int iLimit = unLockBuilds.Count;
		// The left icon shows the first unlocked building of the next level's config and the right
		// icon the last; with a single entry both show the same building.
		if(iLimit > 0) {
			SetUnlockIcon((eAlliBuildType)unLockBuilds[0], true);
			SetUnlockIcon((eAlliBuildType)unLockBuilds[iLimit-1], false);
		}
	}
	// 解锁建筑 - 建筑图标
	private void SetUnlockIcon(eAlliBuildType buildType, bool isLeft) {
		AllianceBuildingConfig tmpConfig = DatabaseManager.AllianceBuildDatabase.GetBuildConfig(buildType);
		ArtsConfig artConfig = ConfigManager.Instance.GetConfig<ArtsConfig>(tmpConfig.res);
		// Without an art config the icon keeps its previous sprite.
		if(artConfig != null) {
			if(isLeft) {
				iconLeft.spriteName = artConfig.pathWithName;
			} else {
				iconRight.spriteName = artConfig.pathWithName;
			}
		}
	}
	public void RecvMsg (int cmd, params object[] data)
	{
		if (cmd == 9055) {
			SetCondition();
		}
	}

	private void SetCondition()
	{
		isLevelUp = true;
		tipText = string.Empty;
		// Each condition key is parsed as an int; only the first failing row's message is kept,
		// and later failures don't replace it.
		if (config.condition.Count > 0) {
			foreach (var con in config.condition) {
				GameObject go = PoolManager.Instance.GetAtPool("View", "AllianceBuildConditionItem", mGrid.transform);
				AllianceBuildConditionItem item = new AllianceBuildConditionItem(go);
				items.Add(item);
				string state = item.SetPreviaBuild(int.Parse(con.Key), con.Value);
				if (isLevelUp && !string.IsNullOrEmpty(state))
				{
					isLevelUp = false;
					tipText = state;
				}
			}
		}

		GameObject scoreGo = PoolManager.Instance.GetAtPool("View", "AllianceBuildConditionItem", mGrid.transform);
		AllianceBuildConditionItem scoreItem = new AllianceBuildConditionItem(scoreGo);
		items.Add(scoreItem);

		string scoreState;
		// When no score is needed the row is still shown, asked for a cost of 0.
		if (isNeedScore) {
			scoreState = scoreItem.SetAlliScore(config.buildingExpend);
		} else {
			scoreState = scoreItem.SetAlliScore(0);
		}

		if (isLevelUp && !string.IsNullOrEmpty(scoreState))
		{
			isLevelUp = false;
			tipText = scoreState;
		}
		
		// The button only looks active when everything is met; clicks still reach OnClinkLevelUp
		// either way.
		mBtnLevelUp.spriteName = isLevelUp ? "Btn_blue" : "Btn_gray";
	}
	
	protected override void Dormancy()
	{
		isLevelUp = false;
		tipText = string.Empty;
		Message.instance.Remove(9055, this);
		for (int i = 0; i < items.Count; i++) {
			items[i].Dispose();
		}
		items.Clear();
	}

	private void OnClinkBack(GameObject go)
	{
		UIManager.Instance.HideView("AllianceBuildLevelUpView");
	}

	private void OnClinkLevelUp(GameObject go)
	{
		if (isLevelUp) {
			Client.Instance.ClientSender.AllianceBuildUpgradeReq(iBuildKey);
		} else {
			// With conditions unmet, the click only shows the first failure text, if there is one.
			if (!string.IsNullOrEmpty(tipText)) {
				UIManager.AlertView(tipText, 260);
			}
		}

	}




}
