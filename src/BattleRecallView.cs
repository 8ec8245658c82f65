/*
 * Popup that recalls a marching army from the battle report, either by using an owned item or by
 * paying a price. Enable subscribes to BattleRecallDataRenew, and the buttons are filled when that
 * message arrives. A repeating timer then closes the view once the march's last time has passed.
 * Dormancy unsubscribes, stops the timer and clears battleData before calling the base method.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战报：召回
/// </summary>
[UIAttribute(Layer = UILayer.Pupop)]
public class BattleRecallView : View, IMessage
{
	private UILabel recallMsgLab;
	private GameObject recallBtnObj;
	private UILabel recallBtnLab;
	private GameObject recallItemBtnObj;
	private UISprite recallItemSp;

	private BattleData battleData;
	/// <summary>
	/// Zero means no timer. SetData adds one only then, so repeated messages don't stack timers.
	/// </summary>
	private int timeId;


	protected override void Start()
	{
		UILabel titleLab = GetChild("Center/Title/Label").GetComponent<UILabel>();
		titleLab.text = LanguageManager.Instance.GetLanguage("BattleRecallTitle");

		recallMsgLab = GetChild("Center/RecallMsg").GetComponent<UILabel>();

		recallBtnLab = GetChild("Center/RecallBtn/Label").GetComponent<UILabel>();
		recallBtnObj = GetChild("Center/RecallBtn");
		UIEventListener.Get(recallBtnObj).onClick = OnClickRecall;

		recallItemBtnObj = GetChild("Center/RecallItemBtn");
		UIEventListener.Get(recallItemBtnObj).onClick = OnClickRecallItem;
		recallItemSp = GetChild("Center/RecallItemBtn/Icon").GetComponent<UISprite>();

		GameObject back = GetChild("Center/Mask");
		UIEventListener.Get(back).onClick = OnClickBack;
	}

	protected override void Enable(params object[] data)
	{
		Message.instance.Add((int)MessageID.BattleRecallDataRenew, this);
	}

	protected override void Dormancy()
	{
		Message.instance.Remove((int)MessageID.BattleRecallDataRenew, this);
		TimerManager.instance.Remove(timeId);
		timeId = 0;
		battleData = null;
		base.Dormancy();
	}

	public void RecvMsg(int cmd, params object[] data)
	{
		if (cmd == (int)MessageID.BattleRecallDataRenew)
		{
			SetData((BattleData)data[0]);
		}
	}

	private void SetData(BattleData data)
	{
		battleData = data;

		//是否有道具，集结的话，是另一个道具
		bool isMass = battleData.eventType == BattleEvent.ArmyMass_Go;
		int itemId = isMass ? 1030009 : 1030007;
		// With the item owned, only the item button is shown and no price appears.
		if (DatabaseManager.ItemDatabase.HasItem(itemId))//有道具
		{
			recallBtnObj.SetActive(false);
			recallItemBtnObj.SetActive(true);
			ItemData item = DatabaseManager.ItemDatabase.GetItem(itemId);
			if (item != null)
			{
				recallItemSp.spriteName = item.Icon;
			}
			recallMsgLab.text = LanguageManager.Instance.GetLanguage("BattleRecallMsg1");
		}
		else
		{
			recallBtnObj.SetActive(true);
			recallItemBtnObj.SetActive(false);
			string tmpL = LanguageManager.Instance.GetParameter(isMass ? "massReturnPrice" : "returnPrice");
			recallMsgLab.text = string.Format(LanguageManager.Instance.GetLanguage("BattleRecallMsg"), tmpL);
			recallBtnLab.text = tmpL;
		}
		if (timeId == 0)
		{
			timeId = TimerManager.instance.Add(TimeCallBack, 1, int.MaxValue, true);
		}
	}

	private void TimeCallBack(int value)
	{
		// No countdown is shown; the view closes once system time passes last.
		if (DatabaseManager.SysTimeMS > battleData.last)
		{
			UIManager.Instance.HideView("BattleRecallView");
		}
	}

	private void OnClickBack(GameObject obj)
	{
		UIManager.Instance.HideView("BattleRecallView");
	}

	private void OnClickRecall(GameObject obj)
	{
		if (battleData != null)
		{
			bool isMass = battleData.eventType == BattleEvent.ArmyMass_Go;
			string tmpL = LanguageManager.Instance.GetParameter(isMass ? "massReturnPrice" : "returnPrice");
			// The price parameter is parsed again at click time, and the recall is sent only if
			// MathUtil.CheckUpDiamond accepts it.
			if (MathUtil.CheckUpDiamond(int.Parse(tmpL)))
			{
				Client.Instance.ClientSender.SendCallBackMarch(battleData.idBytes);
			}
		}
	}

	private void OnClickRecallItem(GameObject obj)
	{
		if (battleData != null)
		{
			bool isMass = battleData.eventType == BattleEvent.ArmyMass_Go;
			// Checks item possession again at click time before sending the same recall request.
			bool hasItem = DatabaseManager.ItemDatabase.HasItem(isMass ? 1030009 : 1030007);
			if (hasItem)
			{
				Client.Instance.ClientSender.SendCallBackMarch(battleData.idBytes);
			}
		}
	}

}
