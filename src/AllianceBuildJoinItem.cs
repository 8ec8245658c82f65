/*
 * Shows one scroll-list entry offering to join an alliance building's activity. SetData caches the
 * entry's build info so the click handler can act on it later. Awake wires the click, Clear hides
 * the entry and SetData shows it again.
 */
using UnityEngine;


public class AllianceBuildJoinItem : ScrollItem
{
	private UILabel mLabMsg = null;

	private bool isSelfBuild; 
	private int iIsHave;
	private int posX, posY;
	private ConstructionType type;

	private void Awake()
	{
		mLabMsg = transform.Find("Lbl_Tip").GetComponent<UILabel>();
		UIEventListener.Get(gameObject).onClick = OnClickJoin;
	}

	public override void SetData(ScrollData data)
	{
		AlliBuildArmyInfo info = data.data as AlliBuildArmyInfo;
		isSelfBuild = info.isSelfBuild;
		iIsHave = info.iIsHave;
		type = info.type;
		posX = info.posX;
		posY = info.posY;

		if (info.type == ConstructionType.Collecting) {
			mLabMsg.text = LanguageManager.Instance.GetLanguage("AllianceResource_Send");
		} else if (info.type == ConstructionType.Allies) {
			// For the player's own building, iIsHave 0 or 1 shows the join text and -1 the attack
			// text; any other value leaves the label's earlier text in place.
			if (isSelfBuild && (iIsHave == 0 || iIsHave == 1)) {
				mLabMsg.text = LanguageManager.Instance.GetLanguage("JoinAlliBuild");
			} else if (isSelfBuild && iIsHave == -1) {
				mLabMsg.text = LanguageManager.Instance.GetLanguage("JoinAlliBuildAttack");
			} else if (!isSelfBuild) {
				mLabMsg.text = LanguageManager.Instance.GetLanguage("JoinAlliBuildDestroy");
			}
		}
		gameObject.SetActive(true);
	}

	public override void Clear()
	{
		gameObject.SetActive(false);
	}

	void OnClickJoin(GameObject go)
	{
		if (type == ConstructionType.Allies) {
			DatabaseManager.AllianceBuildDatabase.AllianceBuildAttStatusReq(1);
			Debuger.Log("加入守护联盟基地");
		}else if (type == ConstructionType.Collecting) {
			Debuger.Log("加入联盟资源田采集");
			
			// Closes the resource view before opening BattleView for collection at the cached
			// position.
			UIManager.Instance.HideView ("AllianceResourceView");
			MapData data = DatabaseManager.MapDatabase.GetMapData (posX, posY, true);
			UIManager.Instance.ShowView ("BattleView", posX, posY, LanguageManager.Instance.GetLanguage ("Resources"), BattleType.CollectSuperRes);
		}
	}
}
