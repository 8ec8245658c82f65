/*
 * Fills one scroll-list row with a grid of PropItem widgets, one for each ItemData it is given.
 * Message 9016 disposes the widgets and stops the listening. A click opens the view that matches
 * the item's Access value.
 */
using UnityEngine;
using System.Collections.Generic;

public class PropBarItem : ScrollItem, IMessage
{
	private UIGrid mGrid;
	private List<ItemData> ItemDataList;
	private List<PropItem> ItemList;
	
	private void Awake ()
	{
		ItemList = new List<PropItem> ();		
		mGrid = transform.Find ("Grid").GetComponent<UIGrid> ();
	}
	
	public void RecvMsg (int cmd, params object[] data)
	{
		if (cmd == 9016) {
			Dispose ();
		}
	}
	
	public override void SetData (ScrollData data)
	{
		// SetData registers for 9016 on each call, and Dispose removes the registration.
		Message.instance.Add (9016, this);
		ItemDataList = (List<ItemData>)data.data;
		ShowItems ();
		this.gameObject.SetActive (true);
	}
	
	/// <summary>
	/// Only hides the row; its widgets stay until ClearItem or message 9016.
	/// </summary>
	public override void Clear ()
	{		
		gameObject.SetActive (false);
	}

	private void ShowItems ()
	{
		// Widgets from the previous data are disposed before new ones are taken from the pool.
		ClearItem ();
		for (int i=0; i<ItemDataList.Count; i++) {				
			GameObject obj = PoolManager.Instance.GetAtPool ("View", "PropItem", mGrid.transform);			
			PropItem item = new PropItem (obj);
			ItemList.Add (item);

			item.SetItem (ItemDataList [i], OnClickItem);
		}
		mGrid.Reposition ();
	}
	
	private void OnClickItem (PropItem item)
	{
		ItemData data = item.mItemData;
		// Access values not listed here open nothing.
		switch (data.Access) {
		case eItemAccess.None:
		case eItemAccess.CompoundGem:
			UIManager.Instance.ShowView ("ItemDetailsView", data);
			break;
		case eItemAccess.Use:
			UIManager.Instance.ShowView ("UseItemView", data, false, false);
			break;
		case eItemAccess.Compound:
			UIManager.Instance.ShowView ("CompoundView", data);
			break;
		case eItemAccess.Christmas:
			UIManager.Instance.ShowLuaView ("ChristmasView", UILayer.Secondary, false, data);
			break;
		}
	}
	
	private void ClearItem ()
	{
		for (int i = 0, count = ItemList.Count; i < count; i++) {
			ItemList [i].Dispose ();		
		}
		ItemList.Clear ();
	}
	
	private void Dispose ()
	{
		ClearItem ();
		ItemDataList = null;
		Message.instance.Remove (9016, this);
	}
}
