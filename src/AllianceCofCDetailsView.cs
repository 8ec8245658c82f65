/*
 * Details screen for an alliance building at a map position. It shows the building's durability
 * and profit figures and offers buttons to return, go to the market, or destroy it. Enable stores
 * the position from the first two arguments and SetData reads the map cell; the destroy action
 * re-reads the cell when confirmed.
 */
using UnityEngine;

[UIAttribute(Layer = UILayer.Default, IsFull=true)]
public class AllianceCofCDetailsView : View
{
	private UILabel durabilityLab;
	private UILabel profitsLab;
	private UISprite destroyBtnSp;

	private int posX, posY;

	protected override void Start()
	{
		UILabel mLabName = FindChild("Top/Lab_Title").GetComponent<UILabel>();
		mLabName.text = LanguageManager.Instance.GetLanguage("CofCTitle");
		mLabName = FindChild("Top/Market/Label").GetComponent<UILabel>();
		mLabName.text = LanguageManager.Instance.GetLanguage("CofCMsg");
		mLabName = FindChild("Top/Market/MarketBtn/Label").GetComponent<UILabel>();
		mLabName.text = LanguageManager.Instance.GetLanguage("2010801");
		mLabName = FindChild("Bottom/DestroyBtn/Label").GetComponent<UILabel>();
		mLabName.text = LanguageManager.Instance.GetLanguage("BUILDINGDESTROY");

		durabilityLab = FindChild("Top/Durability").GetComponent<UILabel>();
		profitsLab = FindChild("Top/Profits/Label").GetComponent<UILabel>();

		GameObject go = GetChild("Top/Btn_Back");
		UIEventListener.Get(go).onClick = OnClickBack;
		go = GetChild("Top/Market/MarketBtn");
		UIEventListener.Get(go).onClick = OnClickMarket;
		destroyBtnSp = FindChild("Bottom/DestroyBtn").GetComponent<UISprite>();
		UIEventListener.Get(destroyBtnSp.gameObject).onClick = OnClickDestroy;
	}

	protected override void Enable(params object[] data)
    {
		posX = (int)data[0];
		posY = (int)data[1];
 
		SetData();
	}
	
	private void SetData()
	{
		int iJob = DatabaseManager.PlayerDatabase.Player.alliancePos;
		// Only alliance positions 1 and 2 see an active destroy button; OnClickDestroy applies the
		// same rule.
		destroyBtnSp.spriteName = iJob == 1 || iJob == 2 ? "Btn_red" : "Btn_gray";
		MapData mData = DatabaseManager.MapDatabase.GetMapData(posX, posY, false);
		// Without map data or an alliance entry, both labels keep whatever text they had.
		if (mData != null && mData.mapAlliance != null) {
			int curHp = DatabaseManager.AllianceBuildDatabase.GetCurrentHp(mData.mapAlliance);
			durabilityLab.text = string.Format(LanguageManager.Instance.GetLanguage("CofCDurability"), curHp, mData.mapAlliance.maxHp);
			// Profit is the first value of the building config's parameter list.
			profitsLab.text = string.Format(LanguageManager.Instance.GetLanguage("CofCProfits"), mData.mapAlliance.config.parameter[0]);
		}
	}

	void OnClickBack(GameObject obj)
	{
		UIManager.Instance.HideView("AllianceCofCDetailsView");
		UIManager.Instance.ShowView("MainUIView");
	}

	void OnClickMarket(GameObject obj)
	{
		//有市场跳转过去
		if (!DatabaseManager.BuildingDatabase.HasBuilding(eBuildingType.Market))
		{
			UIManager.AlertView(LanguageManager.Instance.GetLanguage("2205209"), 260);
			return;
		}
		Message.instance.Send(2008, JumpType.Building, eBuildingType.Market, false);
	}

	void OnClickDestroy(GameObject obj)
	{
		int iJob = DatabaseManager.PlayerDatabase.Player.alliancePos;
		
		if (iJob == 1 || iJob == 2) {
			//摧毁
			UIManager.Dialog (string.Empty, LanguageManager.Instance.GetLanguage("DestoryAlliBuildConfirm"), null, delegate() {
				// The cell is looked up again at confirmation time, since the map may have changed
				// while the dialog was open; if the entry is gone, nothing is sent and the view
				// stays open.
				MapData mData = DatabaseManager.MapDatabase.GetMapData(posX, posY, false);
				if (mData != null && mData.mapAlliance != null) {
					Client.Instance.ClientSender.AllianceBuildDelReq(mData.mapAlliance.bKey);
					// Closing goes through OnClickBack, which also shows the main UI.
					OnClickBack(null);
				}
			});
		} else {
			UIManager.AlertView(LanguageManager.Instance.GetLanguage("DestoryAlliBuildTip"), 260);
		}
	}
}
