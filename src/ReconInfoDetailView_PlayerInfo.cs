/*
 * Builds the header row of a recon report. It shows the report time and who or what was scouted: a
 * player head and name, an alliance building, or a siege weapon. For our own scouting it shows a
 * success or failure banner, and when we were the one scouted it shows a warning naming the
 * building. The row is 170 high, or 200 when the failure banner needs room for its tip. Awake
 * caches the parts and sets the fixed banner texts.
 */
using UnityEngine;

public class ReconInfoDetailView_PlayerInfo : ScrollItem
{
	private Transform trans;
	private UIWidget widget;
	private GameObject icon;
	private UISprite Img_Base;
	private UILabel Lbl_PlayerName;
	private UILabel Lbl_BeReconTip;
	private GameObject Win;
	private GameObject Lose;
    private UILabel Lbl_Win;
    private UILabel Lbl_Lose;
    private UILabel Lbl_LoseTip;
    private UILabel Lbl_Time;

	void Awake()
	{
		trans = base.transform;
		widget = base.GetComponent<UIWidget>();
		icon = trans.Find("Img_Icon").gameObject;
		Img_Base = trans.Find("Img_Base").GetComponent<UISprite>();
		Lbl_PlayerName = trans.Find("Lbl_PlayerName").GetComponent<UILabel>();
		Lbl_BeReconTip = trans.Find("Lbl_BeReconTip").GetComponent<UILabel>();
		Win = trans.Find("Win").gameObject;
		Lose = trans.Find("Lose").gameObject;
        Lbl_Win = trans.Find("Win").Find("Lbl_Win").GetComponent<UILabel>();
        Lbl_Lose = trans.Find("Lose").Find("Lbl_Lose").GetComponent<UILabel>();
        Lbl_LoseTip = trans.Find("Lose").Find("Lbl_LoseTip").GetComponent<UILabel>();
        Lbl_Time = trans.Find("Lbl_Time").GetComponent<UILabel>();

        Lbl_Win.text = LanguageManager.Instance.GetLanguage("ReconSuccess");
        Lbl_Lose.text = LanguageManager.Instance.GetLanguage("ReconFail");
        Lbl_LoseTip.text = LanguageManager.Instance.GetLanguage("AntiReconTip");
    }

	public override void SetData(ScrollData data)
	{
		gameObject.SetActive(true);
		ReconInfoConfig config = data.data as ReconInfoConfig;

		// Both images start hidden, and each branch enables only the one it uses, so a reused row
		// never shows the previous type's image.
		icon.SetActive(false);
		Img_Base.enabled = false;
        Lbl_Time.text = config.baseInfo.timeShow;

        if (config.baseInfo.reconType == ReconType.CastleType || config.baseInfo.reconType == ReconType.ResourceMineType)
        {
            icon.SetActive(true);
            GameUtils.SetHead(config.baseInfo.iconCode, config.baseInfo.uid, icon, 78);
            Lbl_PlayerName.text = config.baseInfo.playerName;
        }
        else if (config.baseInfo.reconType == ReconType.AllianceBase)
        {
            Img_Base.enabled = true;
            // Every alliance base uses the same "rep_city" sprite. The build config only supplies
            // the building name, which is combined with the alliance name decoded from bytes.
            Img_Base.atlas = ResourceManager.instance.GetAtlas("NMain0", "NMain0");
            AllianceBuildingConfig buildConfig = DatabaseManager.AllianceBuildDatabase.GetBuildConfig(config.mData.iBuildID);
            Img_Base.spriteName = "rep_city";
            Lbl_PlayerName.text = string.Format(LanguageManager.Instance.GetLanguage("AllianceBuildName"), GameUtils.BytesToString(config.mData.sAllianceName),LanguageManager.Instance.GetLanguage(buildConfig.name.ToString()));
        }
        else if (config.baseInfo.reconType == ReconType.WeaponSiege)
        {
            Img_Base.enabled = true;
            Img_Base.atlas = ResourceManager.instance.GetAtlas("NArmy", "NArmy");
            int iconId = 0;
            // If several soldiers are siege weapons, the last match sets the icon; if none match,
            // iconId stays 0 and that id is looked up.
            for(int i = 0; i < config.mData.soldiers.Count; i++)
            {
                if (DatabaseManager.ArmyDatabase.isWeaponSiegeById(config.mData.soldiers[i].soldier_id))
                {
                    iconId = DatabaseManager.ArmyDatabase.GetArmyIcon(config.mData.soldiers[i].soldier_id, 2);
                }
            }
            ArtsConfig artConfig = ConfigManager.Instance.GetConfig<ArtsConfig>(iconId);
            Img_Base.spriteName = artConfig.pathWithName;
            Lbl_PlayerName.text = config.baseInfo.playerName;
        }
        // All three result elements are hidden and the height is reset, then only the one that
        // applies is shown.
        Win.SetActive(false);
		Lose.SetActive(false);
		Lbl_BeReconTip.gameObject.SetActive(false);
		widget.height = 170;
		// isRecon marks a report of our own scouting. Success shows Win at 170, and failure shows
		// Lose, with its tip, at 200.
		if (config.baseInfo.isRecon)
		{
			if (config.baseInfo.isSuccess)
			{
				Win.SetActive(true);
			}
			else
			{
				Lose.SetActive(true);
				widget.height = 200;
			}
		}
		else
		{
			Lbl_BeReconTip.gameObject.SetActive(true);
            // Castles and any type not listed below keep this default building name; mines,
            // alliance bases and siege weapons replace it.
            string buildingName = LanguageManager.Instance.GetLanguage("2010101");
            if (config.baseInfo.reconType == ReconType.ResourceMineType)
            {
                buildingName = DatabaseManager.MapDatabase.GetMapFieldName(config.mData.resource_type);
            }
            else if(config.baseInfo.reconType == ReconType.AllianceBase)
            {
                buildingName = LanguageManager.Instance.GetLanguage("20010");
            } else if(config.baseInfo.reconType == ReconType.WeaponSiege)
            {
                buildingName = LanguageManager.Instance.GetLanguage("BattleSiegeScTitle");
            }
            Lbl_BeReconTip.text = string.Format(LanguageManager.Instance.GetLanguage("ReconWarning"), buildingName);
		}
	}

	public override void Clear()
	{
		gameObject.SetActive(false);
		base.Clear();
	}
}
