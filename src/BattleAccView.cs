/*
 * Popup that speeds up a march from the battle report, either by using an owned item or by paying
 * a price read from a parameter. Enable subscribes to BattleDataRenew, and the data arrives only
 * through RecvMsg. RecvMsg fills the buttons and starts a repeating timer, which updates the
 * countdown and progress bar and closes the view when time runs out. Both buttons send the same
 * speed-up request for the march's idBytes. Dormancy unsubscribes, stops the timer and clears
 * battleData, so each opening waits for a fresh message.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战报-加速
/// </summary>
[UIAttribute(Layer = UILayer.Pupop)]
public class BattleAccView : View, IMessage
{
	private UILabel accMsgLab;
	private UISlider progress;
	private UILabel timeLab;
	private GameObject accBtnObj;
	private UISprite accBtnSp;
	private UILabel accBtnLab;
	private GameObject accItemBtnObj;
	private UISprite accItemIconSp;

	/// <summary>
	/// Parsed in Start with int.Parse, which throws if the parameter is not an integer.
	/// </summary>
	private int accNum;
	private BattleData battleData;
	/// <summary>
	/// Zero means no timer is running. SetData adds one only then, so repeated renew messages don't
	/// stack timers.
	/// </summary>
	private int timeId;

	protected override void Start()
	{
		UILabel titleLab = GetChild("Center/Title/Label").GetComponent<UILabel>();
		titleLab.text = LanguageManager.Instance.GetLanguage("BattleAccTitle");
		accMsgLab = GetChild("Center/AccMsg").GetComponent<UILabel>();
		progress = GetChild("Center/Progress").GetComponent<UISlider>();
		timeLab = GetChild("Center/Progress/Time").GetComponent<UILabel>();

		accBtnLab = GetChild("Center/AccBtn/Label").GetComponent<UILabel>();
		accBtnObj = GetChild("Center/AccBtn");
		UIEventListener.Get(accBtnObj).onClick = OnClickAcc;
		accBtnSp = accBtnObj.GetComponent<UISprite>();

		accItemBtnObj = GetChild("Center/AccItemBtn");
		UIEventListener.Get(accItemBtnObj).onClick = OnClickAccItem;
		accItemIconSp = GetChild("Center/AccItemBtn/Icon").GetComponent<UISprite>();

		GameObject back = GetChild("Center/Mask");
		UIEventListener.Get(back).onClick = OnClickBack;

		accNum = int.Parse(LanguageManager.Instance.GetParameter("worldMapSpeedUpTimes"));
	}

	protected override void Enable(params object[] data)
	{
		// Until a message arrives, battleData stays null and both click handlers do nothing.
		Message.instance.Add((int)MessageID.BattleDataRenew, this);
	}

	protected override void Dormancy()
	{
		Message.instance.Remove((int)MessageID.BattleDataRenew, this);
		TimerManager.instance.Remove(timeId);
		timeId = 0;
		battleData = null;
	}

	public void RecvMsg(int cmd, params object[] data)
	{
		if (cmd == (int)MessageID.BattleDataRenew)
		{
			SetData((BattleData)data[0]);
		}
	}

	private void SetData(BattleData data)
	{
		battleData = data;
		// Mass march events, going or recalled, select their own item id and price parameter.
		bool isMass = battleData.eventType == BattleEvent.ArmyMass_Go || battleData.eventType == BattleEvent.ArmyMass_Recall;
		int itemId = isMass ? 1034508 : 1034506;
		// An owned item takes priority: only the item button is shown and no price appears.
		if (DatabaseManager.ItemDatabase.HasItem(itemId))//有道具
		{
			accBtnObj.SetActive(false);
			accItemBtnObj.SetActive(true);
			ItemData item = DatabaseManager.ItemDatabase.GetItem(itemId);
			accMsgLab.text = LanguageManager.Instance.GetLanguage("BattleUseAcMsg");
			if (item != null)
			{
				accItemIconSp.spriteName = item.Icon;
			}
		}
		else
		{
			accBtnObj.SetActive(true);
			accItemBtnObj.SetActive(false);
			// The price text is shown as-is in the message and button label, and parsed again at
			// click time.
			string tmpL = LanguageManager.Instance.GetParameter(isMass ? "massAddSpeedPrice" : "addSpeedPrice");
			accMsgLab.text = string.Format(LanguageManager.Instance.GetLanguage("BattleAccMsg"), tmpL);
			accBtnLab.text = tmpL;
			accBtnSp.spriteName = "Btn_green";
		}
		if (timeId == 0)
		{
			timeId = TimerManager.instance.Add(TimeCallBack, 1, int.MaxValue, true);
		}
	}

	private void TimeCallBack(int value)
	{
		double nowTime = DatabaseManager.SysTimeMS;
		// Remaining time is last minus now, rounded up and clamped at 0. For example, last 1000.4
		// and now 998 give 3, which is formatted through SecondsToFormatTime.
		int time = Mathf.CeilToInt((float)(battleData.last - nowTime));
		time = time < 0 ? 0 : time;
		if (time > 0)
		{
			timeLab.text = TimerUtil.SecondsToFormatTime(time);
			// Elapsed time over the total span: startTime 0, last 100 and now 25 give 0.25.
			progress.value = (float)((nowTime - battleData.startTime) / (battleData.last - battleData.startTime));
		}
		else
		{
			// Closes the view once no time remains.
			OnClickBack(null);
		}
	}

	private void OnClickBack(GameObject obj)
	{
		UIManager.Instance.HideView("BattleAccView");
	}

	private void OnClickAcc(GameObject obj)
	{
		if (battleData != null)
		{
			bool isMass = battleData.eventType == BattleEvent.ArmyMass_Go || battleData.eventType == BattleEvent.ArmyMass_Recall;
			string tmpL = LanguageManager.Instance.GetParameter(isMass ? "massAddSpeedPrice" : "addSpeedPrice");
			// Sends only when MathUtil.CheckUpDiamond accepts the parsed price; a non-integer
			// parameter makes int.Parse throw.
			if (MathUtil.CheckUpDiamond(int.Parse(tmpL)))
			{
				// Outbound events here and return events in the next list send the same request.
				// An event type in neither list sends nothing, even after the price check passes.
				if (battleData.eventType == BattleEvent.Player_Go || //攻击
				 battleData.eventType == BattleEvent.Resource_Go ||//采集
				 battleData.eventType == BattleEvent.Alliance_Collect_Start ||//联盟资源田采集
				 battleData.eventType == BattleEvent.Spy_Player_Go ||//侦察玩家
				 battleData.eventType == BattleEvent.Spy_Resource_Go ||//侦察资源
				 battleData.eventType == BattleEvent.AllianceWarehouse_Go ||//存联盟仓库
				 battleData.eventType == BattleEvent.ArmyHelp_Go ||//驻扎
				 battleData.eventType == BattleEvent.ArmyMass_Go ||//集结发起
				 battleData.eventType == BattleEvent.ArmyMass_Join_Go ||//集结驻防
				 battleData.eventType == BattleEvent.Monster_Go ||//野怪
				 battleData.eventType == BattleEvent.AllianceBase_Go ||//出征盟建
				 battleData.eventType == BattleEvent.SiegeBattle_Go ||//出征战争要塞
				 battleData.eventType == BattleEvent.RESOURCE_TRANSPORT_GO ||//资源输送
				 battleData.eventType == BattleEvent.Spy_Alliance_Go || //侦查联盟
				 battleData.eventType == BattleEvent.PickResource_Go || //采集要塞增援
				 battleData.eventType == BattleEvent.GuardsAttackSeige_Go || //守护者攻击要塞增援
				 battleData.eventType == BattleEvent.SoldierAttackSeige_Go || //士兵攻击要塞增援
				 battleData.eventType == BattleEvent.SiegeHelp_Go) //要塞增援
				{
					Client.Instance.ClientSender.SendAccCallBackMarch(battleData.idBytes);
				}
				else if (battleData.eventType == BattleEvent.Player_Back ||//攻击回城
                         battleData.eventType == BattleEvent.Resource_Back ||//采集回城
                         battleData.eventType == BattleEvent.Alliance_Collect_Back ||//联盟资源田采集打完
                         battleData.eventType == BattleEvent.Spy_Player_Back ||//侦察玩家回城
                         battleData.eventType == BattleEvent.Spy_Resource_Back ||//侦察资源回城
                         battleData.eventType == BattleEvent.AllianceWarehouse_Back ||//存联盟仓库返回
                         battleData.eventType == BattleEvent.ArmyHelp_Back ||//驻扎返回
                         battleData.eventType == BattleEvent.ArmyMass_Recall ||//集结回城
                         battleData.eventType == BattleEvent.ArmyMass_Join_Back ||//集结驻防回城
                         battleData.eventType == BattleEvent.ArmyMass_Battle_Back ||//集结战斗失败回城
                         battleData.eventType == BattleEvent.Monster_Back ||//野怪回城
                         battleData.eventType == BattleEvent.AllianceBase_Back ||//盟建回城
						 battleData.eventType == BattleEvent.SiegeBattle_Back ||//战争要塞
                         battleData.eventType == BattleEvent.RESOURCE_TRANSPORT_BACK ||//资源输送返回
                         battleData.eventType == BattleEvent.Spy_Alliance_Back ||//侦察联盟返回
                         battleData.eventType == BattleEvent.SiegeHelp_Back ||//要塞增援返回
						 battleData.eventType == BattleEvent.GuardsAttackSeige_Back || //守护者攻击要塞增援返回
				         battleData.eventType == BattleEvent.SoldierAttackSeige_Back || //士兵攻击要塞增援返回
						 battleData.eventType == BattleEvent.PickResource_Back//采集要塞增援返回
				        )
				{
					Client.Instance.ClientSender.SendAccCallBackMarch(battleData.idBytes);
				}
			}
		}
	}

	private void OnClickAccItem(GameObject obj)
	{
		if (battleData != null)
		{
			bool isMass = battleData.eventType == BattleEvent.ArmyMass_Go || battleData.eventType == BattleEvent.ArmyMass_Recall;
			// Item possession is checked again at click time rather than trusting the state
			// SetData saw; no price check applies.
			bool hasItem = DatabaseManager.ItemDatabase.HasItem(isMass ? 1034508 : 1034506);
			if (hasItem)
			{
				Client.Instance.ClientSender.SendAccCallBackMarch(battleData.idBytes);
			}
		}
	}


}
