/*
 * Shows a detail panel with the name, description and icon of an item or other reward. It is
 * filled either from a full ItemData or from an id, a count and a numeric type code. An optional
 * button opens gem composing, or in siege mode moves the map to the player's position.
 */
using UnityEngine;

[UIAttribute (Layer = UILayer.Pupop)]
public class ItemDetailsView : View
{
	public enum E_Item_Type { NoIcon = 2 }  // the detail type: 2 is an item
	private UISprite mSprBg2;
	private UILabel mPropName;
	private UILabel mDes;
	private GameObject mBtnCompound;
	private PropItem propItem;
	private UILabel mLabCompound;
	private UILabel labTitle;
	private UISprite mSprBg1;
	private ItemData itemData;
	private bool isSiege;
	private TweenScale tweenScale;
	
	protected override void Start ()
	{
		mSprBg2 = GetChild ("Center/bg2").GetComponent<UISprite> ();
		mSprBg1 = GetChild ("Center/bg1").GetComponent<UISprite> ();
		mPropName = GetChild ("Center/Spr_Title/Lab_ItemName").GetComponent<UILabel> ();
		mLabCompound = GetChild ("Center/Btn_Compound/Label").GetComponent<UILabel> ();
		mLabCompound.text = LanguageManager.Instance.GetLanguage ("GemStoneCompose");
		labTitle = GetChild ("Center/Spr_Title1/Label").GetComponent<UILabel> ();
		labTitle.text = LanguageManager.Instance.GetLanguage ("PropDetails");
		mDes = GetChild ("Center/Lab_Des").GetComponent<UILabel> ();
		mBtnCompound = GetChild ("Center/Btn_Compound");
		UIEventListener.Get (mBtnCompound).onClick = OnClickCompound;
		UIEventListener.Get (GetChild ("Top/Btn_Back")).onClick = OnClickBack;
		
		GameObject item = GetChild ("Center/PropItem");
		propItem = new PropItem (item);
		tweenScale = GetChild ("Center").GetComponent<TweenScale> ();
		
	}

	private void OnClickCompound (GameObject go)
	{
		// In siege mode the button sends message 2008 with the player's own map coordinates;
		// otherwise it opens ComposeView for the current item.
		if (isSiege) {
			int posX = DatabaseManager.PlayerDatabase.Player.posX;
			int posY = DatabaseManager.PlayerDatabase.Player.posY;
			Message.instance.Send (2008, JumpType.MapPos, posX, posY);
		} else {
			UIManager.Instance.ShowView ("ComposeView", itemData);
		}
		
	}
	
	protected override void Enable (params object[] data)
	{
		// One argument is an ItemData; five or more add a panel Y position and the siege flag; any
		// other count uses only the first three ints.
		if (data.Length == 1) {
			SetBackageItem ((ItemData)data [0]);
		} else if (data.Length > 4) {
			SetItemDetails ((int)data [0], (int)data [1], (int)data [2], (int)data [3], (bool)data [4]);
		} else {
			SetItemDetails ((int)data [0], (int)data [1], (int)data [2]);
		}
		
		tweenScale.ResetToBeginning();
		tweenScale.PlayForward();
	}
	
	private void SetBackageItem (ItemData data)
	{
		itemData = data;
		isSiege = false;
		// Only composable gems show the compose button, and the lower background moves to -7 to
		// make room; other items place it at 50.
		Expand.SetLocalPositionY (mSprBg2.transform, itemData.Access != eItemAccess.CompoundGem ? 50 : -7);
		mBtnCompound.SetActive (itemData.Access == eItemAccess.CompoundGem);
		mPropName.text = itemData.Name;
		mDes.text = itemData.Description;
		propItem.SetItem (itemData, null);
	}
	
	private void SetItemDetails (int id, int num, int type, int postionY = -40, bool isSiege = false)
	{
		// The type code picks the name source: 1 property names, 2 item data, 3 equipment, 4 new
		// equipment config, 5 material config.
		if (type == 1) {
			mPropName.text = LanguageManager.Instance.GetPropertyName (id);
			mDes.text = string.Empty;
		} else if (type == 2) {
			mPropName.text = DatabaseManager.ItemDatabase.GetItemName (id);
			mDes.text = DatabaseManager.ItemDatabase.GetItemDes (id);
		} else if (type == 3) {
			mPropName.text = DatabaseManager.EquipmentDatabase.GetEquipNameById (id);
			mDes.text = DatabaseManager.EquipmentDatabase.GetEquipDesById (id);
		} else if (type == 4) {
			mPropName.text = LanguageManager.Instance.GetLanguage (DatabaseManager.EquipmentDatabase.GetEquipmentNewConfig (id).name.ToString ());
			mDes.text = LanguageManager.Instance.GetLanguage (DatabaseManager.EquipmentDatabase.GetEquipmentNewConfig (id).desc.ToString ());
		} else if (type == 5) {
			mPropName.text = LanguageManager.Instance.GetLanguage (DatabaseManager.EquipmentDatabase.GetMaterialConfig (id).name.ToString ());
			mDes.text = LanguageManager.Instance.GetLanguage (DatabaseManager.EquipmentDatabase.GetMaterialConfig (id).name.ToString ());
		}
		this.isSiege = isSiege;
		mBtnCompound.SetActive (false);
		Expand.SetLocalPositionY (mSprBg2.transform, postionY);
		propItem.SetItem (id, num, type, null);
		// Siege mode reuses the compose button with the skip label.
		if (isSiege) {
			mBtnCompound.SetActive (true);
			mLabCompound.text = LanguageManager.Instance.GetLanguage ("SKIP");
		}
	}
	
	protected override void Dormancy ()
	{
		itemData = null;
	}

	private void OnClickBack (GameObject go)
	{
		UIManager.Instance.HideView ("ItemDetailsView");
	}
}
