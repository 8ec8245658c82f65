/*
 * Turns server notify messages about finished building, research and training work into localized
 * text lines and queues them for display one at a time. InitData fills the queue and may set two
 * flags: one for a castle-type upgrade and one for a player level-up. Each MessageTips call shows
 * the oldest queued line and then handles any pending flags. The flags are cleared as they are
 * handled, so the unlock check and the reward view each run once per flagging.
 */
using UnityEngine;
using System.Collections.Generic;
using Dragon;
/// <summary>
/// 文本提示数据
/// </summary>
public class TextTipsDatabase
{
	/// <summary>
	/// Lines waiting to be shown, oldest first; InitData adds to it and each MessageTips call
	/// removes one.
	/// </summary>
	private Queue<string> msgStrs = new Queue<string> ();

    private bool isCheckUnlockBuild;

    private bool isUpgrade;
    /// <summary>
    /// 初始化信息
    /// </summary>
    public TextTipsDatabase ()
	{

	}

	public void InitData (NotifyMessage data)
	{
		if (data == null) {
			return;
		}

		string msgStr = string.Empty;
		if (data != null) {
			// One message can carry several notifies; each one adds its own line, in the order
			// building, research, training.
			if (data.buildNotify != null) {                        // 建筑提示
				BuildingConfig config = ConfigManager.Instance.GetConfig<BuildingConfig> (data.buildNotify.bid);
				if (config != null) {
					switch (data.buildNotify.type) {
					case (int)eBuildNotifyType.Building:
						msgStr = string.Format (LanguageManager.Instance.GetLanguage ("ConstructionComplete"), LanguageManager.Instance.GetLanguage (config.name.ToString ()));
						break;
					case (int)eBuildNotifyType.Upgrade:
						msgStr = string.Format (LanguageManager.Instance.GetLanguage ("LevelCompleteTo"), LanguageManager.Instance.GetLanguage (config.name.ToString ()), config.level.ToString());
                          // Only upgrades are checked for the castle type; construction and
                          // destruction never set the unlock flag.
                          CheckCastleUpgrade(config);
						break;
					case (int)eBuildNotifyType.Destruction:
						msgStr = string.Format (LanguageManager.Instance.GetLanguage ("DestoryComplete"), LanguageManager.Instance.GetLanguage (config.name.ToString ()));
                        break;
					default:
						break;
					}
                    msgStrs.Enqueue (msgStr);
				}
			}
			if (data.techNotify != null) {                        // 科研提示
				ArmyConfig buildingConfig = ConfigManager.Instance.GetConfig<ArmyConfig> (data.techNotify.armyID);
				if (buildingConfig != null) {
					// Research uses the same "LevelCompleteTo" template as a building upgrade,
					// filled with the army config's name and level.
					msgStr = string.Format (LanguageManager.Instance.GetLanguage ("LevelCompleteTo"), LanguageManager.Instance.GetLanguage (buildingConfig.name.ToString ()), buildingConfig.level.ToString());
					msgStrs.Enqueue (msgStr);
				}
			}
			if (data.trainNotify != null) {                        // 训练提示
                // The name comes from the army database by casting the raw armyType to eArmyType,
                // not from a config lookup.
                string armyName = DatabaseManager.ArmyDatabase.GetArmyName ((eArmyType)data.trainNotify.armyType);
				msgStr = string.Format (LanguageManager.Instance.GetLanguage ("TrainComplete"), armyName, data.trainNotify.armyNum);
				msgStrs.Enqueue (msgStr);
			}

			if (data.upgrade) {
				isUpgrade = true;
			}
		}
	}

    private void CheckCastleUpgrade(BuildingConfig config)
    {
        // Only buildingType 101 sets the flag; the next MessageTips call consumes it.
        if(config.buildingType == 101)
        {
            isCheckUnlockBuild = true;
        }
    }

	public void MessageTips ()
	{
		if (msgStrs.Count > 0) {
			string msgStr = msgStrs.Dequeue ();
			UIManager.AlertView (msgStr, 260);                    // 提示语
			// Passes this method as a callback, plus true when the queue has just emptied, so the
			// listener can call back for the next line.
			Message.instance.Send ((int)MessageID.MESSAGE_SHOW_NEXT_MESSAGE,new object[]{(System.Action)MessageTips,msgStrs.Count==0});
		}
        if (isCheckUnlockBuild)
        {
            // The flag is reset before the check runs, so one flagged upgrade triggers exactly one
            // unlock check.
            isCheckUnlockBuild = false;
            DatabaseManager.BuildingDatabase.CheckUnlockNewBuilding(0);
        }
		if (isUpgrade) {
			isUpgrade = false;
			UIManager.Instance.ShowView ("ThaneLevelUpRewardView", new object[0]);
		}
	}
}
