/*
 * Builds a full-screen panel for sending idle troops plus one siege engine to a map position, as
 * either a siege attack or siege reinforcement. Enable receives x, y and the battle type, resets
 * the selection, then rebuilds the rows. Idle armies become pooled BattleItem rows, and
 * siege-class armies become SiegeItem entries. Counts are auto-filled, then OnChange recomputes
 * totals, march time and button colour. Each row's slider and text input are capped through
 * GetAddNum or GetSiegeAddNum and call OnChange back. The deploy button validates the map, troop
 * count and siege recovery before SendBattle sends the list. A repeating timer, added in
 * SetOtherData and removed in Dormancy, refreshes siege recovery labels.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
[UIAttribute (Layer = UILayer.Default, IsFull = true)]
public class BattleSiegeView : View, IMessage
{
	UILabel _LabPanelTitle;
	GameObject _BtnBack;
    GameObject _BtnHelp;
    GameObject _SprBg;

	//列表
	UIPanel _panelSiege;
	UILabel _LabSiegeTitle;
	UIScrollView _ScSiegeView;
	UIGrid _GridSiege;

	UIPanel _panelArmy;
	UILabel _LabArmyTitle;
	UIScrollView _ScArmyView;
	UIGrid _GridArmy;

	UILabel _LabNoArmy;
	UILabel _LabNoSiege;

	GameObject _BtnDeploy;
	UISprite _BtnSprite;
	UILabel _LabBtnDeploy;
	UILabel _LabBtnTime;

	int posX;
	int posY;

	List<BattleItem> battleItems;
	List<SiegeItem> siegeItems;
    /// <summary>
    /// Soldier cap used by auto-fill and the row caps; in SiegeHelp it is replaced by
    /// SiegeHelpArmyNum, while maxArmyNum2 keeps the base soldier count for the header denominator.
    /// </summary>
    int maxArmyNum;
	int maxArmyNum2;
	/// <summary>
	/// Set to the number of siege grid entries after a rebuild, so it also serves as the siege
	/// budget in QuickSelectMaxArmy and SelectNo.
	/// </summary>
	int maxSiegeNum;
	int nowArmyNum;
	int nowSiegeNum;

	//战斗类型
	BattleType battleType;
	//参数
	int nowSelectSeige;
	/// <summary>
	/// Army type compared by SiegeItem.SetMark and used to look up the selected siege config for
	/// speed and the recovery check.
	/// </summary>
	int nowSelectSeigeType;
	/// <summary>
	/// Holds the need of the most recently created siege entry; deploy in SiegeBattle is refused
	/// while it is 0 or less.
	/// </summary>
	int nowBattleSiege;
	bool isQuickSelect;
    int selectNo ;
    UISprite [] noBtns;
    UILabel _labelSelect;
	/// <summary>
	/// -1 means no timer is registered; Dormancy resets it so the next Enable can register again.
	/// </summary>
	int timeId = -1;
	GameObject _BtnQuick;
	UILabel _LabQuick;

	/// <summary>
	/// Resolved on every read by casting nowSelectSeigeType to eArmyType, so it follows any change
	/// to that field without caching.
	/// </summary>
	ArmyConfig nowSelectSiegeCfg{
		get{
			return DatabaseManager.ArmyDatabase.GetArmyCfgByType((eArmyType)(nowSelectSeigeType));
		}
	}

 	/// <summary>
 	/// Allocates 27 reusable row wrappers once; SetArmyData indexes them by position in the
 	/// idle-army list, so it assumes no more than 27 idle entries.
 	/// </summary>
 	protected override void Start(){

		battleItems = new List<BattleItem>();
        for(int i =0;i<27;i++){
			battleItems.Add(new BattleItem(this));
        }
		siegeItems = new List<SiegeItem>();
		_LabPanelTitle = GetChild("Top/Title").GetComponent<UILabel>();
		_BtnBack = GetChild("Top/BackBtn");

		_LabSiegeTitle = GetChild("Top/TopSiege/Label").GetComponent<UILabel>();
		_ScSiegeView = GetChild("Top/SiegeScroll").GetComponent<UIScrollView>();
        _GridSiege  = GetChild("Top/SiegeScroll/ArmyGrid").GetComponent<UIGrid>();

		_LabArmyTitle = GetChild("Top/TopArmy/Label").GetComponent<UILabel>();
		_ScArmyView = GetChild("Top/ArmyScroll").GetComponent<UIScrollView>();
		_GridArmy = GetChild("Top/ArmyScroll/ArmyGrid").GetComponent<UIGrid>();

		_LabNoArmy = GetChild("Center/MsgLabArmy").GetComponent<UILabel>();
		_LabNoSiege = GetChild("Center/MsgLabSiege").GetComponent<UILabel>();

		_BtnDeploy = GetChild("Bottom/BattleBtn");
		_LabBtnDeploy = GetChild("Bottom/BattleBtn/Label").GetComponent<UILabel>();
		
		_LabBtnTime = GetChild("Bottom/TimeLabel").GetComponent<UILabel>();

		_BtnQuick = GetChild("Bottom/QuickSelectBtn");
		_LabQuick = GetChild("Bottom/QuickSelectBtn/Label").GetComponent<UILabel>();
		_LabQuick.text =LanguageManager.Instance.GetLanguage("BattleQuickSelect");

		_BtnSprite = _BtnDeploy.GetComponent<UISprite>();
		_SprBg = GetChild("Top/TopBg");
		_LabBtnDeploy.text = LanguageManager.Instance.GetLanguage("Btn_DeploySiege");

		_panelSiege = _ScSiegeView.GetComponent<UIPanel>();
		_panelArmy =_ScArmyView.GetComponent<UIPanel>();

		UIEventListener.Get(_BtnQuick).onClick = OnClickQuickSelect;
        _labelSelect = GetChild("Bottom/Select").GetComponent<UILabel>();
        _labelSelect.text = LanguageManager.Instance.GetLanguage("ChangeQueue");
        _LabNoArmy.text = LanguageManager.Instance.GetLanguage("NoneIdleArmy");
        _BtnHelp = GetChild("Top/Btn_Help");


        // Three formation buttons named SelectBtn0 to SelectBtn2; OnSelectNo parses the index from
        // the object name, so the names must keep that pattern.
        noBtns = new UISprite[3];
        for (int i = 0; i < 3;i++ ){
            GameObject _go = GetChild("Bottom/SelectBtn" + i);
            UIEventListener.Get(_go).onClick = OnSelectNo;
            noBtns[i] = _go.GetComponent<UISprite>();
        }


		UIEventListener.Get(_BtnBack).onClick = OnClickBtnback;
		UIEventListener.Get(_BtnDeploy).onClick = OnClickDeployBtn;
		UIEventListener.Get (_BtnHelp).onClick =HelpCallBack;
	}
	void HelpCallBack(GameObject go){

		string title = LanguageManager.Instance.GetLanguage ("HELP");
		// The help text stores line breaks as "<br>" markers, which are turned into newline
		// characters before display.
		string content= LanguageManager.Instance.GetLanguage ("BattleSiegeBtnHelpMsg").Replace("<br>","\n");
		UIManager.Instance.ShowView ("SixDayHelpView", title , content);

	}
 	/// <summary>
 	/// Expects data as [x, y, BattleType]; with empty data nothing is rebuilt and the previous rows
 	/// stay. Message 7147 is registered here and removed in Dormancy.
 	/// </summary>
 	protected override void Enable(params object[] data){
		Message.instance.Add (7147, this);
		if (data.Length >0){
			// InitData must run first because SetArmyData marks siege entries with
			// nowSelectSeigeType; battleType is set before SetArmyData because SetBattleItem and
			// SetMaxArmy branch on it.
			InitData ();
			battleType = (BattleType)(data [2]);
			SetArmyData ((int)data [0], (int)data [1]);
			SetOtherData ();
		}
	}

	public void RecvMsg(int cmd,params object [] data){
		if(cmd == 7147){
		}

	}
	protected override void Dormancy(){
		Message.instance.Remove(7147, this);
		TimerManager.instance.Remove (timeId);
		timeId = -1;
	}

	void InitData(){
		isQuickSelect = true;
		nowSelectSeige = 0;
		nowSelectSeigeType = 401;
        selectNo = -1;
	}
	void SetOtherData(){
		if(battleType == BattleType.SiegeBattle){
			_SprBg.SetActive(false);
			_ScSiegeView.gameObject.SetActive(true);
			_LabPanelTitle.text = LanguageManager.Instance.GetLanguage("BattleSiegeTitle");
		}else if(battleType == BattleType.SiegeHelp){
			_SprBg.SetActive(true);
			_ScSiegeView.gameObject.SetActive(false);
			_LabPanelTitle.text = LanguageManager.Instance.GetLanguage("Btn_SiegeSupplement");
		}



		// Registered only when some siege recovery is running and no timer is active yet, with a
		// repeat count of int.MaxValue, so it keeps firing until Dormancy removes it.
		if(DatabaseManager.SiegeDataBase.GetAllRecoveTime() && timeId == -1){
			timeId = TimerManager.instance.Add (TimerCallBack,1,int.MaxValue);
		}
	}
	
	protected override void Adaptive() {
		// The army panel keeps its design layout and absorbs extra screen height. For example,
		// device 1334 and design 1136 give a delta of 198, so the rect moves by -99 and grows by
		// 198.
		int deltaY = GameMain.deviceHeight - GameMain.designHeight;
		_panelArmy.SetRect(0, -deltaY * 0.5f,_panelArmy.width,_panelArmy.height + deltaY);
	}
	
	/// <summary>
	/// Stores the target, releases the previous rows and sorts idle armies. It skips entries
	/// isNormalSiege accepts, then routes each remaining entry to a soldier row or a siege entry.
	/// Finally it fills caps, auto-selects and recomputes.
	/// </summary>
	void SetArmyData(int posX,int posY){
		this.posX = posX;
		this.posY = posY;
		RemoveBattleItem();
		nowBattleSiege =0;
		List<ArmyData> list = DatabaseManager.ArmyDatabase.GetIdleArmys();
		list.Sort(SortArmy);

		int soldierNum = 0;
		int siegeNum =0;
        for (int i = 0; i < list.Count;i++ ){
            // Skipped entries leave their battleItems slot unbound (data null), and every later
            // loop over battleItems ignores rows with null data.
            if (DatabaseManager.ArmyDatabase.isNormalSiege(list[i].config))
            {
				continue;
            }
			// Types below 400 count as soldiers and get a row only when at least one is idle; the
			// else branch always creates an entry even with zero units.
			if(list[i].config.armyType < 400){
                soldierNum+=list[i].Number;
                if(list[i].Number>0){
					SetBattleItem(list[i],battleItems[i]);
                }
			}else{
				siegeNum+=list[i].Number;
				// For these types SetBattleItem creates a separate SiegeItem, so the battleItems
				// slot at this index stays unbound.
				SetBattleItem(list[i],battleItems[i]);
			}
		}
	

        _GridArmy.Reposition();
        _GridSiege.Reposition();
		_ScArmyView.ResetPosition();
		_ScSiegeView.ResetPosition();
		// The "no idle army" label shows when the soldier total is zero; the siege label is hidden
		// in every case.
		_LabNoArmy.gameObject.SetActive(soldierNum <= 0);
		_LabNoSiege.gameObject.SetActive(false);
		// Order matters: SetMaxArmy reads siegeItems.Count, QuickSelect needs the caps, and
		// OnChange aggregates the counts QuickSelect just wrote.
		SetItemBtnMark();
		SetMaxArmy();
		QuickSelect();
		OnChange();
	}

	void SetScrolv(){
		float moveOffset = -0.4f;
		float clipOffset = -400;
		Vector4 cr = _ScArmyView.panel.finalClipRegion;
		Vector3 _offset = NGUIMath.GetPivotOffset(_ScArmyView.contentPivot);
		Debug.Log("聚焦项的位置："+_offset);
		if (_ScArmyView.canMoveVertically)
		{
			_ScArmyView.Scroll(moveOffset * battleItems.Count);
		}
	}

	/// <summary>
	/// Recomputed on every rebuild, so changes in the siege data or help allowance take effect on
	/// the next Enable with data.
	/// </summary>
	void SetMaxArmy() {
		//士兵数
		maxArmyNum = DatabaseManager.SiegeDataBase.GetSiegeSoldierNum();
		maxArmyNum2 = maxArmyNum;
		if(battleType == BattleType.SiegeHelp){
			//该城市已经允许派遣的士兵数
			maxArmyNum = DatabaseManager.BattleDatabase.SiegeHelpArmyNum();
		}
		//攻城器械数
		maxSiegeNum = siegeItems.Count;
		nowSiegeNum = 1;
	}
	void QuickSelect(){
	
		QuickSelectMaxArmy();
	}

	//部队满
	void QuickSelectMaxArmy(){

		int armyNum =maxArmyNum;
		int siegeNum = maxSiegeNum;
		for (int i = 0, length = battleItems.Count; i < length; i++) {
			BattleItem item = battleItems[i];
			ArmyData data = item.data;
			if(data != null && data.ArmyType != eArmyType.Blowing && data.ArmyType != eArmyType.StoneThrower && data.ArmyType != eArmyType.SiegeTower){
				if(armyNum > 0){
					// When the remaining budget equals the row's number, the else branch takes it
					// all and zeroes the budget, giving the same result.
					if(armyNum > data.Number){
						item.SetArmyNum(data.Number,true);
						armyNum -= data.Number;
					}else{
						item.SetArmyNum(armyNum,true);
						armyNum = 0;
					}
				}else{
					item.SetArmyNum(0,true);
				}
			}else if(data != null){
				if(siegeNum >0){
					if(siegeNum > data.Number){
						item.SetArmyNum(data.Number,true);
						siegeNum -= data.Number;
					}else{
						item.SetArmyNum(siegeNum,true);
						siegeNum = 0;
					}
				}else{
					item.SetArmyNum(0,true);
				}
			}
		
		}
	}
	/// <summary>
	/// Row wrappers are reused and only unbound, but SiegeItem objects are recreated on each
	/// rebuild, so the siegeItems list itself is emptied.
	/// </summary>
	void RemoveBattleItem() {
		for (int i = 0, length = battleItems.Count; i < length; i++) {
			battleItems[i].Clear();
		}
		for (int i = 0, len = siegeItems.Count; i < len; i++) {
			siegeItems[i].Clear();
		}
		siegeItems.Clear();
	}

	/// <summary>
	/// Types above 400 become pooled siege entries at 0.8 scale, with max set to the unit count and
	/// cur set to TSJ_stoneNum, or to 0 in SiegeHelp. Each new entry overwrites nowBattleSiege, so
	/// it ends as the last entry's need.
	/// </summary>
	void SetBattleItem(ArmyData data,BattleItem item) {

		if(data.config.armyType > 400){
			int num = DatabaseManager.SiegeDataBase.TSJ_stoneNum;
			int count =data.Number;
			if(battleType == BattleType.SiegeHelp){
				num =0;
			}
			GameObject item1 = PoolManager.Instance.GetAtPool("View","BattleSiegeItem",_GridSiege.transform);
			item1.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
			SiegeItem go = new SiegeItem(item1);
			go.SetItem(data.config,count,num);
			nowBattleSiege = go.need;
			siegeItems.Add(go);
		}else{
		// The pooled row is bound to the wrapper, which hooks its slider and input handlers.
		GameObject _item = PoolManager.Instance.GetAtPool("View","BattleItem",_GridArmy.transform);

		Transform trans = _item.transform;
		item.SetItem(_item, data);
		}
	}

	void SetItemBtnMark() {
		for (int i = 0; i < siegeItems.Count; i++) {
			siegeItems[i].SetMark(nowSelectSeigeType);
		}
	}

	/// <summary>
	/// Clears any formation highlight first, then toggles; turning quick select off sets every
	/// bound row to 0. Because InitData sets it true, the first click clears the selection.
	/// </summary>
	void OnClickQuickSelect(GameObject obj){
		SelectNo(-1);
		isQuickSelect = !isQuickSelect;
		if(isQuickSelect){
			QuickSelect();
		}else{
			for (int i = 0, length = battleItems.Count; i < length; i++) {
				BattleItem item = battleItems[i];
				item.SetArmyNum(0,true);
			}
		}
	}

    /// <summary>
    /// Restores the old button sprite, highlights the new one and loads formation no+1, so buttons
    /// 0 to 2 map to formations 1 to 3. A value of -1 only clears the highlight.
    /// </summary>
    void SelectNo(int no)
    {
        if (selectNo >= 0)
        {
            noBtns[selectNo].spriteName = "biandui";
        }
        selectNo = no;
        if (selectNo >= 0)
        {
            noBtns[selectNo].spriteName = "biandui_light";
            List<Dragon.Soldier> list = DatabaseManager.ArmyDatabase.GetFormation(selectNo + 1);
            // Each row gets the smallest of the formation count, the idle count and the remaining
            // budget. For example, with a budget of 500, a formation value of 300 and 250 idle,
            // the row gets 250 and 250 of the budget remains.
            if(list!=null){
				int armyNum = maxArmyNum;
				int siegeNum = maxSiegeNum;
				for (int i = 0, length = battleItems.Count; i < length; i++) {
				    BattleItem item = battleItems[i];
				    ArmyData data = item.data;
				    // Rows whose config type is 4 draw on the siege budget; all other bound rows
				    // draw on the soldier budget.
				    if (data != null && data.config.type != 4)
				    {
				        if (armyNum > 0)
				        {
				            int num = GetNoArmyNum(list, data.config.armyType);
				            num = num > data.Number ? data.Number : num;
				            if (armyNum > num)
				            {
				                item.SetArmyNum(num, true);
				                armyNum -= num;
				            }
				            else
				            {
				                item.SetArmyNum(armyNum, true);
				                armyNum = 0;
				            }

				        }
				        else
				        {
				            item.SetArmyNum(0, true);
				        }
				    }
				    else if (data != null && data.config.type == 4)
				    {
				        if (siegeNum > 0)
				        {
				            int num =GetNoArmyNum(list, data.config.armyType);
				            num = num > data.Number ? data.Number : num;
				            if (siegeNum > num)
				            {
				                item.SetArmyNum(num, true);
				                siegeNum -= num;
				            }
				            else
				            {
				                item.SetArmyNum(siegeNum, true);
				                siegeNum = 0;
				            }

				        }
				        else
				        {
				            item.SetArmyNum(0, true);
				        }
				    }
				}
			}
        }
    }
    /// <summary>
    /// Returns the first formation entry whose soldier_id matches, or 0 when the type is absent,
    /// which clears that row.
    /// </summary>
    int GetNoArmyNum(List<Dragon.Soldier> list ,int armyType)
    {
        for (int i = 0, length = list.Count; i < length; i++)
        {
            if (list[i].soldier_id == armyType)
            {
                return list[i].soldier_num;
            }
        }
        return 0;
    }

	/// <summary>
	/// The class comparison dominates and the index only breaks ties: higher class sorts first,
	/// then lower index. Types above 300 get class -1 and fall to the end. For example, class 2
	/// against class 1 returns -1, putting a1 first.
	/// </summary>
	int SortArmy(ArmyData a1,ArmyData a2){
		int value = 0;
		int type1 = DatabaseManager.ArmyDatabase.GetArmyClass((int)a1.ArmyType);
		int type2 = DatabaseManager.ArmyDatabase.GetArmyClass((int)a2.ArmyType);


		int index1 = DatabaseManager.ArmyDatabase.GetArmyType((int)a1.ArmyType);;
		int index2 = DatabaseManager.ArmyDatabase.GetArmyType((int)a2.ArmyType);;

		if((int)a1.ArmyType > 300){
			type1 = -1;
		}
		if((int)a2.ArmyType > 300){
			type2 = -1;
		}

		if(index1 > index2){
			value = 1;
		}else if(index1 < index2){
			value = -1;
		}else{
			value = 0;
		}

		if(type1 > type2){
			value = -1;
		}else if(type1 < type2){
			value = 1;
		}


		return value;

	}

	/// <summary>
	/// Remaining soldier headroom, never negative. For example, a cap of 500 with 420 chosen gives
	/// 80.
	/// </summary>
	int GetAddNum() {
		if (nowArmyNum < maxArmyNum) {
			return maxArmyNum - nowArmyNum;
		}
		return 0;
	}

	/// <summary>
	/// At or above the cap this returns 1 rather than 0, so a siege row can still raise its count
	/// by one.
	/// </summary>
	int GetSiegeAddNum() {
		if (nowSiegeNum < maxSiegeNum) {
			return maxSiegeNum - nowSiegeNum;
		}
		return 1;
	}
	/// <summary>
	/// Recomputes the soldier total, attack estimate and load sum, and finds the slowest speed
	/// among chosen rows and siege units. In SiegeBattle the selected siege type also counts toward
	/// the slowest speed. The result drives the titles, march time and deploy button.
	/// </summary>
	void OnChange() {

		//获取当前士兵
		nowArmyNum = 0;
		BattleItem item;
		double totalNum = 0;
		int count;
		int minTime = 0;
		// int.MaxValue marks that no row contributed; in that case the march time below stays 0.
		int minSpeed = int.MaxValue;
		int siegeCount;
		double addtionalNum = 0f;
		for (int i = 0, length = battleItems.Count; i < length; i++) {
			item = battleItems[i];
			count = item.GetArmyNum();
			siegeCount = item.GetSiegeNum();
			addtionalNum = item.GetArmyAttackNum();
			nowArmyNum += count;
			totalNum += addtionalNum;
			if(siegeCount == 2790){

				Debug.LogError(siegeCount);
			}
			minTime += item.GetArmyLoad(siegeCount);
			if(item.data != null && count >0 && item.data.config.speed < minSpeed){
				minSpeed = item.data.config.speed;
			}
			if(item.data != null && siegeCount >0 && item.GetSiegeSpeedAcc() < minSpeed){
				minSpeed = item.GetSiegeSpeedAcc();
			}
			if(battleType == BattleType.SiegeBattle && count >0 && nowSelectSiegeCfg != null && nowSelectSiegeCfg.speed < minSpeed){
				minSpeed = nowSelectSiegeCfg.speed;
			}
		}
		if(battleType == BattleType.SiegeBattle){
			_LabArmyTitle.text = string.Format(LanguageManager.Instance.GetLanguage("BattleSiegeArmyScTitle") + ":{0}/{1}", nowArmyNum, maxArmyNum);
		}else if(battleType == BattleType.SiegeHelp){
			// In SiegeHelp the header adds soldiers already sent to the city and divides by the
			// base cap maxArmyNum2, not the help allowance.
			int num = DatabaseManager.BattleDatabase.SiegeHelpCurArmyNum();
			_LabArmyTitle.text = string.Format(LanguageManager.Instance.GetLanguage("BattleSiegeArmyScTitle") + ":{0}/{1}", num+nowArmyNum, maxArmyNum2);
		}
		_LabSiegeTitle.text = string.Format(LanguageManager.Instance.GetLanguage("BattleSiegeScTitle") + ":{0}/{1}", nowSiegeNum, maxSiegeNum);


		//路程时间
		MapData mapData = DatabaseManager.MapDatabase.GetMapData(posX, posY);

		int second = 0;
		bool isShow = false;
		if (minSpeed != int.MaxValue) {
			Player player = DatabaseManager.PlayerDatabase.Player;
			// The speed bonus is a fraction: the player's march bonus plus a mode-specific bonus.
			// For example, a speed of 100 with a total bonus of 0.25 becomes 125.
			float addPram =PlayerNumerical.instance.GetMarchSpeed(out isShow);
			if(battleType == BattleType.SiegeHelp){
				addPram +=DatabaseManager.SiegeDataBase.TSJ_HelpSpeedAdd;
			}else if(battleType == BattleType.SiegeBattle){
				addPram +=DatabaseManager.SiegeDataBase.TSJ_MakeSoldierAdd;
			}
			minSpeed += Mathf.RoundToInt(minSpeed * addPram);

		

			// A cross-server march starts from the player's crossDoor coordinates instead of the
			// home position.
			if(DatabaseManager.WorldMapDatabase.isCrossServer){
				second =MathUtil.BattleTime(player.crossDoor.x,player.crossDoor.y,posX,posY,minSpeed);
			}
			else{
				second = MathUtil.BattleTime(player.posX, player.posY , posX, posY, minSpeed);
			}
		 
		}
		

		_LabBtnTime.text = TimerUtil.SecondsToFormatTime(second);

		// The button is blue only when the map allows battle and at least one soldier is chosen;
		// the siege selection does not affect the colour.
		_BtnSprite.spriteName = DatabaseManager.BattleDatabase.IsBattle() && nowArmyNum >0 ? "Btn_blue" : "Btn_gray";
		UIManager.Instance.ReDraw(UILayer.Default);

	}


	void OnSelectNo(GameObject obj) {
		// For example, an object named "SelectBtn2" yields index 2.
		int idx = int.Parse(obj.name.Replace("SelectBtn", string.Empty));
		SelectNo(idx);
	}

	void OnClickBtnback(GameObject go){
		UIManager.Instance.Back ();
	}

	/// <summary>
	/// Checks run in order and stop at the first failure: map permission, soldier count, then in
	/// SiegeBattle the siege need and recovery. Under protection a dialog asks first, and on
	/// confirm attTime is zeroed before sending.
	/// </summary>
	void OnClickDeployBtn(GameObject go){
		//当前地图是否允许战斗
		if(DatabaseManager.BattleDatabase.IsBattle() == false){
			UIManager.AlertView(LanguageManager.Instance.GetLanguage("MapBattleLimit"), 260);
			return;
		}

		if(nowArmyNum<=0){
			UIManager.AlertView(LanguageManager.Instance.GetLanguage("BattleNoArmy"), 260);
			return;
		}

		if(battleType == BattleType.SiegeBattle){
			if(nowBattleSiege <= 0){
				UIManager.AlertView(LanguageManager.Instance.GetLanguage("CurHaveBattleSiegeNum"), 260);
				return;
			}
			// The recovery check uses the config id of the selected siege type, not the id of the
			// entry GetCurSiege sends.
			bool isTime = DatabaseManager.SiegeDataBase.GetRecoveTime(DatabaseManager.ArmyDatabase.GetArmyCfgByType((eArmyType)nowSelectSeigeType).id);
			if(isTime){
				UIManager.AlertView(LanguageManager.Instance.GetLanguage("WeaponSiegeRecover"), 260);
				return;
			}
		}

		if (DatabaseManager.PlayerDatabase.IsPortect()) {
			UIManager.Dialog(string.Empty, LanguageManager.Instance.GetLanguage("DefendBattleTips"), "OK", () => {
				DatabaseManager.PlayerDatabase.attTime = 0;
				SendBattle();
			});
		} else {
			SendBattle();
		}
	}

	/// <summary>
	/// Both modes send the soldier rows plus the current siege entry and differ only in the mode
	/// argument. GetArmyList returns the BattleDatabase.battleSoldiers list itself, so the appended
	/// siege entry ends up in that shared list in both modes.
	/// </summary>
	void SendBattle(){
		if(battleType == BattleType.SiegeBattle){
			Dragon.Position pos = new Dragon.Position();
			pos.x = posX;
			pos.y = posY;
			
			
			List<Dragon.BattleSoldier> list = GetArmyList();
			list.Add(GetCurSiege());
			DatabaseManager.BattleDatabase.battleSoldiers = list;

			Client.Instance.ClientSender.SendGoForBattle(string.Empty, 0, list, 13, 0, null, pos);
		}

		if(battleType == BattleType.SiegeHelp){

			Dragon.Position pos = new Dragon.Position();
			pos.x = posX;
			pos.y = posY;
			
			List<Dragon.BattleSoldier> list = GetArmyList();
			list.Add(GetCurSiege());
			Client.Instance.ClientSender.SendGoForBattle(string.Empty, 0, list, 14, 0, null, pos);
		}
	}

	/// <summary>
	/// Requires at least one siege entry at nowSelectSeige; the amount sent is need, the smaller of
	/// max and cur.
	/// </summary>
	Dragon.BattleSoldier GetCurSiege(){
		SiegeItem item = siegeItems[nowSelectSeige];
		Dragon.BattleSoldier siege = new Dragon.BattleSoldier();
		siege.armyType =item.armyCfg.armyType;
		siege.armyID = item.armyCfg.id;
		siege.armyNum = item.need;
		return siege;
	}

	/// <summary>
	/// Clears and refills the shared BattleDatabase list, so anyone holding it sees its contents
	/// replaced. A row adds its soldier count when positive, otherwise its siege count.
	/// </summary>
	List<Dragon.BattleSoldier> GetArmyList(){
		List<Dragon.BattleSoldier> list = DatabaseManager.BattleDatabase.battleSoldiers;
		list.Clear();
		{

			BattleItem item;
			int count;
			int length = battleItems.Count;
			for (int i = 0; i < length; i++) {
				item = battleItems[i];
				if(item.data != null){
					count = item.GetArmyNum();
					if (count > 0) {
						Dragon.BattleSoldier soldier = new Dragon.BattleSoldier();
						soldier.armyType = item.data.config.armyType;
						soldier.armyID = item.data.config.id;
						soldier.armyNum = count;
						list.Add(soldier);
					} else {
						count = item.GetSiegeNum();
						if (count > 0) {
							Dragon.BattleSoldier soldier = new Dragon.BattleSoldier();
							soldier.armyType = item.data.config.armyType;
							soldier.armyID = item.data.config.id;
							soldier.armyNum = count;
							list.Add(soldier);
						}
					}
				}

			}
		}
		return list;
	}

	/// <summary>
	/// Updates each siege entry's label so recovery countdowns tick while the view is active.
	/// </summary>
	void TimerCallBack(int value){
		for (int i = 0; i < siegeItems.Count; i++) {
			siegeItems[i].RefreshTime();
		}
	}

	/// <summary>
	/// One reusable wrapper per row slot. It tracks useNum for soldier types, siegeNum for the
	/// three siege types and useLoad, and reports changes to the view through OnChange.
	/// </summary>
	class BattleItem {
		
		BattleSiegeView battleView;
		GameObject obj;
		UISlider progress;
		UISprite barBgSp;
		UIInput numInput;

		public ArmyData data;
		int useNum;
		int useLoad;
		int siegeNum;
		int attackNum;
		/// <summary>
		/// True only while SetArmyNum writes the slider, so a ProgressChange raised by that write
		/// takes the uncapped branch.
		/// </summary>
		bool quickSelect;
		int SpeedAcc;
		bool isShowRed;

		public BattleItem(BattleSiegeView battleView) {
			this.battleView = battleView;
		}

		/// <summary>
		/// Resets the counters, draws the row and subscribes the slider and input handlers, which
		/// Clear later unsubscribes. data must be non-null because data.Icon is read before any
		/// null check.
		/// </summary>
		public void SetItem(GameObject obj, ArmyData data) {
			this.obj = obj;
			this.data = data;
			useNum = 0;
			useLoad = 0;
			siegeNum =0;
			attackNum =0;
			SpeedAcc = 0;

			quickSelect = false;
			
			Transform trans = obj.transform;
			UISprite headIcon = trans.Find("IconBg/Icon").GetComponent<UISprite>();
			UISprite forIcon  = trans.GetComponent<UISprite>();
			headIcon.spriteName = data.Icon;
			if(data != null&& DatabaseManager.ArmyDatabase.ArmyIsSiege(data.config)){
				forIcon.spriteName = "Spr_listkuang3";
			}else{
				forIcon.spriteName = "Spr_listkuang2";
			}
		   
			UILabel name = trans.Find("Info").GetComponent<UILabel>();
			// NGUI colour tags show the name in white and the level in green.
			name.text = string.Format("[FFFFFF]{0}[-] [00FF00]Lv.{1}[-]", data.Name,data.config.level);
			progress = trans.Find("Progress").GetComponent<UISlider>();
			UILabel tips = trans.Find("Tip").GetComponent<UILabel>();
			barBgSp = trans.Find("Progress/BarBg").GetComponent<UISprite>();
			barBgSp.width = 0;
			progress.value = 0;
			EventDelegate.Add(progress.onChange, ProgressChange);
			numInput = trans.Find("Num").GetComponent<UIInput>();
			EventDelegate.Add(numInput.onChange, NumChange);
			// The slider was just zeroed, so the input starts at "0".
			numInput.value = ((int)(progress.value * data.Number)).ToString();
			
			GameObject lockGo = trans.Find("Stop").gameObject;
			// Siege-class rows are locked while isShowSiege is false: the slider is hidden and the
			// lock and tip are shown instead.
			if(data != null&& DatabaseManager.ArmyDatabase.ArmyIsSiege(data.config)&& 
			   !DatabaseManager.SiegeDataBase.isShowSiege){
				progress.gameObject.SetActive(false);
				lockGo.gameObject.SetActive(true);
				tips.text = LanguageManager.Instance.GetLanguage("BattleTip");
			}else{
				progress.gameObject.SetActive(true);
				lockGo.gameObject.SetActive(false);
				tips.text = string.Empty;
			}
			GameObject subGo = trans.Find("Progress/Subtract").gameObject;
			UIEventListener.Get(subGo).onClick = SetCutUseNum;
			GameObject addGo = trans.Find("Progress/Plus").gameObject;
			UIEventListener.Get(addGo).onClick = SetAddUseNum;
		}
		/// <summary>
		/// Adds one through ResetSliderValue, which writes the input and slider so the change
		/// handlers apply the caps.
		/// </summary>
		void SetAddUseNum(GameObject go){
			if(data.config.type != 4){
				ResetSliderValue(useNum + 1);
			}else{
				ResetSliderValue(siegeNum + 1);
			}
		}
		void SetCutUseNum(GameObject go){
			int num = 0;
			if(data.config.type != 4){
				num= useNum - 1;
			}else{
				num = siegeNum - 1;
			}
			ResetSliderValue(num);
		}
		/// <summary>
		/// The slider holds a fraction of the idle count. For example, 3 of 12 gives 0.25.
		/// </summary>
		void ResetSliderValue(int Num){
			numInput.value =Num.ToString();
			progress.value = 1.0f *Num/ data.Number;
		}
		/// <summary>
		/// Unbound slots ignore the call; the flag is set only around the slider write.
		/// </summary>
		public void SetArmyNum(int num, bool quickSelect) {
			if (data != null) {
				this.quickSelect = quickSelect;
				progress.value = 1.0f * num / data.Number;
				numInput.value = num.ToString();
				this.quickSelect=false;
			}
		}

		/// <summary>
		/// Returns zero for siege-class rows even if useNum holds a value.
		/// </summary>
		public int GetArmyNum() {
			if (data != null && !DatabaseManager.ArmyDatabase.ArmyIsSiege(data.config)) {
				return useNum;
			}
			return 0;
		}
		public int GetSiegeNum(){
			return siegeNum;
		}


		//加成
		public int GetArmyAttackNum(){

			if(data != null && data.ArmyType != eArmyType.Blowing && 
			   data.ArmyType != eArmyType.StoneThrower &&
			   data.ArmyType != eArmyType.SiegeTower){


				// Per-unit strength is (atk*hp)^0.73. The row total is
				// (strength*count)^0.73/49.31, scaled by one plus the attack and hp bonus
				// fractions.
				float value = Mathf.Pow(data.config.atk * data.config.hp,0.73f);
				double totalValue = Mathf.Pow(value * GetArmyNum(),0.73f)/49.31f;
                double result = SetAddValue() * totalValue + totalValue * SetHpAddValue() + totalValue;
				return (int)result;
			}else if(data != null && data.ArmyType == eArmyType.SiegeTower){

				// Siege tower strength uses the defending soldier count times boosted hp instead
				// of attack.
				int defendSolider =	DatabaseManager.SiegeDataBase.G_DefenceSoldierNum;
				float addValue = Mathf.Pow(defendSolider * (data.config.hp + DatabaseManager.SiegeDataBase.G_HPNum),0.73f);
				double totalValue = Mathf.Pow(addValue * GetSiegeNum(),0.73f)/49.31f;

                return (int)totalValue;

			}else if(data != null && data.ArmyType == eArmyType.Blowing){
				float addValue = Mathf.Pow((data.config.atk + DatabaseManager.SiegeDataBase.C_attackNum) * (data.config.hp + DatabaseManager.SiegeDataBase.C_HPNum),0.73f);
                
				double totalValue = Mathf.Pow(addValue * GetSiegeNum(), 0.73f)/49.31f;
                return (int)totalValue;

			}else if(data != null && data.ArmyType == eArmyType.StoneThrower){
				float addValue = Mathf.Pow((data.config.atk +  DatabaseManager.SiegeDataBase.T_attackNum) * (data.config.hp + DatabaseManager.SiegeDataBase.T_HPNum),0.73f);
				double totalValue = Mathf.Pow(addValue * GetSiegeNum() ,0.73f)/49.31f;
                return (int)totalValue;
			}
			
			return 0;
		}

		/// <summary>
		/// Fraction equals the type's attack bonus plus the player's flat attack divided by unit
		/// attack. For example, 0.1 plus 5/50 gives 0.2. It also writes isShowRed through the out
		/// parameter.
		/// </summary>
		float SetAddValue() {
            if (data != null)
            {

                return DatabaseManager.ArmyDatabase.GetArmyAddParam(eAddParam.Attack, data.ArmyType, out isShowRed) +
                				(float)DatabaseManager.PlayerDatabase.Player.AttackParam / (float)data.config.atk;
            }
			return 0;
		}
		float SetHpAddValue() {
			if(data != null){
				return DatabaseManager.ArmyDatabase.GetArmyAddParam(eAddParam.Hp, data.ArmyType, out isShowRed) + 
					    (float)DatabaseManager.PlayerDatabase.Player.LiveParam / (float)data.config.hp;
			}
			return 0;

		}

		/// <summary>
		/// The parameter shadows the siegeNum field and is only used as a condition. Siege types
		/// multiply (useLoad + type load bonus) by the siege count.
		/// </summary>
		public int GetArmyLoad(int siegeNum){
			if(data != null && data.ArmyType == eArmyType.SiegeTower && siegeNum>0){
				return (useLoad + DatabaseManager.SiegeDataBase.G_LoadNum) * GetSiegeNum();
			}else if(data != null && data.ArmyType == eArmyType.Blowing && siegeNum>0){
				return (useLoad + DatabaseManager.SiegeDataBase.C_LoadNum) * GetSiegeNum();
			}else if(data != null && data.ArmyType == eArmyType.StoneThrower && siegeNum>0){
				return (useLoad  + DatabaseManager.SiegeDataBase.T_LoadNum) * GetSiegeNum();
			}else{
				return useLoad;
			}
		}

		/// <summary>
		/// Returns base speed plus the type's speed bonus when units of that siege type are chosen,
		/// otherwise 0.
		/// </summary>
		public int GetSiegeSpeedAcc(){
			if(data != null && data.ArmyType == eArmyType.SiegeTower && GetSiegeNum()>0){
				return data.config.speed + DatabaseManager.SiegeDataBase.G_SpeedNum;
			}else if(data != null && data.ArmyType == eArmyType.Blowing && GetSiegeNum()>0){
				return data.config.speed + DatabaseManager.SiegeDataBase.C_SpeedNum;
			}else if(data != null && data.ArmyType == eArmyType.StoneThrower && GetSiegeNum()>0){
				return data.config.speed +  DatabaseManager.SiegeDataBase.T_SpeedNum;
			}else{
				return 0;
			}
		}

		/// <summary>
		/// Counters reset even when unbound. A bound row is returned to the pool, its handlers
		/// removed and its data nulled, so aggregation loops treat it as empty.
		/// </summary>
		public void Clear() {
			useNum = 0;
			useLoad = 0;
			siegeNum=0;
			if (obj != null) {

				PoolManager.Instance.AddToPool("BattleItem", obj);

				if(progress != null){
					EventDelegate.Remove(progress.onChange, ProgressChange);
					progress.value = 0;
					progress = null;
				}
				barBgSp = null;
				if(numInput != null){
					EventDelegate.Remove(numInput.onChange, NumChange);
					numInput.value = "0";
					numInput = null;
				}
				obj = null;
				data = null;
			}
		}

		/// <summary>
		/// Manual drags cap the increase at the view's headroom. For example, 200 idle with useNum
		/// 50 and headroom 30, dragged to 0.5, asks for 100. Since 50 exceeds 30, the slider snaps
		/// to 80/200 = 0.4 and useNum becomes 80.
		/// </summary>
		void ProgressChange() {
			if (quickSelect) {
				if(data.ArmyType != eArmyType.Blowing && data.ArmyType != eArmyType.StoneThrower &&data.ArmyType != eArmyType.SiegeTower){
					useNum = Mathf.RoundToInt(progress.value * data.Number);
					numInput.value = useNum.ToString();
				}else{
					siegeNum =  Mathf.RoundToInt(progress.value * data.Number);
					numInput.value = siegeNum.ToString();
				}
				// Load is recomputed from useNum in both branches, so a siege-type change leaves
				// useLoad at zero units of useNum.
				useLoad = useNum * data.Weight;
			}else{
				if(data.ArmyType != eArmyType.Blowing && data.ArmyType !=eArmyType.StoneThrower && data.ArmyType != eArmyType.SiegeTower){
					int configMaxNum = battleView.GetAddNum();
					int addNum = Mathf.RoundToInt(progress.value * data.Number) - useNum;
					if (addNum > configMaxNum) {
						progress.value = 1.0f*(configMaxNum + useNum) / data.Number;
						useNum += configMaxNum;
					} else {
						useNum = Mathf.RoundToInt(progress.value * data.Number);
						useLoad = useNum * data.Weight;
					}
					numInput.value = useNum.ToString();
					useLoad = useNum * data.Weight;
				}else{
					int configMaxNum = battleView.GetSiegeAddNum();
					int addNum = Mathf.RoundToInt(progress.value * data.Number) - siegeNum;
					if (addNum > configMaxNum) {
						progress.value = 1.0f*(configMaxNum + siegeNum) / data.Number;
						siegeNum += configMaxNum;
					} else {
						siegeNum = Mathf.RoundToInt(progress.value * data.Number);
						useLoad = siegeNum * data.Weight;
					}
					numInput.value = siegeNum.ToString();
				}
			}
			// The bar background width follows the slider, with 320 pixels at full.
			barBgSp.width = (int)(progress.value *320);
			battleView.OnChange();
		}

		/// <summary>
		/// Parses the typed value and clamps it to between 0 and the idle count, and to no more
		/// than the current count plus headroom. For example, typing 999 with 200 idle, useNum 50
		/// and headroom 30 gives 80. Unparseable text sets value to 0.
		/// </summary>
		void NumChange() {
			if(data.ArmyType != eArmyType.Blowing && data.ArmyType != eArmyType.StoneThrower && data.ArmyType != eArmyType.SiegeTower){
				int configMaxNum = battleView.GetAddNum();
				int value;
				bool flag = int.TryParse(numInput.value, out value);
				if(flag){
					value = value < 0 ? 0 : value;
					value = value > data.Number ? data.Number : value;
					value = value > configMaxNum + useNum ? configMaxNum + useNum : value;
				}
				useNum = value;
				progress.value = 1.0f * useNum / data.Number;
				numInput.value = useNum.ToString();
			}else{
				if(DatabaseManager.SiegeDataBase.isShowSiege){
					int configMaxNum = battleView.GetSiegeAddNum();
					int value;
					bool flag = int.TryParse(numInput.value, out value);
					if(flag){
						value = value < 0 ? 0 : value;
						value = value > data.Number ? data.Number : value;
						value = value > configMaxNum + siegeNum ? configMaxNum + siegeNum : value;
					}
					siegeNum = value;
					progress.value = 1.0f * siegeNum / data.Number;
					numInput.value = siegeNum.ToString();
				}else{
					// Locked siege rows cannot be edited; the input is forced back to "0".
					numInput.value = 0.ToString();
				}

			}
		}
	}

	//攻城器械
	public class SiegeItem{

		//攻城item
		GameObject go;
		UISprite icon;
		UILabel label;
		public ArmyConfig armyCfg;
		/// <summary>
		/// max comes from the idle unit count and cur from the stone count, or 0 in SiegeHelp; need
		/// takes the smaller of the two.
		/// </summary>
		public int max;
		public int cur;
		GameObject mark;

		public SiegeItem(GameObject go){
			this.go = go;
			this.icon = go.transform.Find("Icon").GetComponent<UISprite>();
			this.label = go.transform.Find("Lab_Num").GetComponent<UILabel>();
			this.mark = go.transform.Find("Mark").gameObject;
			mark.SetActive(false);
		}

		/// <summary>
		/// For example, max 5 and cur 2 give 2.
		/// </summary>
		public int need{
			get{
				int value = max;
				if(cur < max){
					value = cur;
				}
				return value;
			}
		}

		public int Index{
			get{
				return DatabaseManager.ArmyDatabase.GetArmyType(armyCfg.armyType);
			}
		}

		public void SetItem(ArmyConfig armyCfg, int max, int cur) {

			this.armyCfg = armyCfg;
			this.max = max;
			this.cur = cur;
			// The icon sprite name comes from the art config referenced by res2; the label is then
			// filled by RefreshTime.
			icon.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(armyCfg.res2).pathWithName;
			RefreshTime();
		}
		public void SetMark(int curSiege){
			int armyType = armyCfg.armyType;
			// Only the entry whose armyType equals the given type shows its mark.
			mark.SetActive(armyType == curSiege);
		}
		public void Clear(){
			if(go != null){
				// The go reference is kept after pooling, so Clear must not be followed by further
				// use of this entry.
				PoolManager.Instance.AddToPool("BattleSiegeItem",go);
			}
		}


		//修改选中的攻城器械
		public void OnClickItem(GameObject go){
			// Broadcasts message 7147 with this entry's config; the view registers for that
			// message during Enable.
			Message.instance.Send(7147,new object[]{armyCfg});
		}

		//刷新时间
		public void RefreshTime() {
			// Shows "max/cur" normally; while recovering it shows the remaining seconds, the
			// recovery end minus SysTime, formatted as time.
			string str = string.Format("{0}/{1}", max, cur);
			bool isTime = DatabaseManager.SiegeDataBase.GetRecoveTime(armyCfg.id);

			if(isTime){
				int time = DatabaseManager.SiegeDataBase.GetRecoveTimeReturn(armyCfg.id);
				str = TimerUtil.SecondsToFormatTime(time - DatabaseManager.SysTime);
			}
			label.text = str;
		}
	}
	
}
