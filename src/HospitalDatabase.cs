/*
 * Keeps the client copy of the hospital: wounded, curing and to-be-cured soldier counts per army
 * type, per-type cure counts and the timers of the current cure. RefreshHospital rebuilds all of
 * it from a server HospitalStatus. It clears everything, refills the dictionaries, computes the
 * cure end time, publishes a countdown through BuildingDatabase.hospitalTime and sends
 * DbRefreshHospital. The GetCuredSoldier methods apply a server reply and then call
 * RefreshHospital. The cost, time and collect helpers read the dictionaries filled by the last
 * refresh, so their results depend on one having run.
 */
using Dragon;
using UnityEngine;
using System.Collections.Generic;
using Debugger = Debuger;
public class HospitalDatabase
{
	//正在治疗兵种类型
	public eArmyType curCuringArmyType;
	//正在治疗兵种剩余时间
	public int curCuringArmyTimer;
	//总治疗时间
	public int totalCureArmyTimer;
	//治疗兵种耗时
	public int cureArmyTimer;
	//开始治疗时间
	public int curStartTimer;
	//当前治疗种类兵治疗结束时间
	public int curEndTimer;
	//正在治疗的士兵数量，以免收兵消息打断治疗
	public int curCollectionSoldier;
	//当前死亡时间
	public int deadTimer;
	//当前收集士兵数量（用于客户端逻辑判断）
	public int curCollectNum;
	//当前剩余加速治疗时间
	public int curCureRemainTime;
	//当前伤兵列表
	private Dictionary<eArmyType, int> curHurtSoldier = new Dictionary<eArmyType, int>();
	//当前治疗中兵列表
	private Dictionary<eArmyType, int> curCuringSoldier = new Dictionary<eArmyType, int>();
	//待治疗兵总列表
	private Dictionary<eArmyType, int> allCureSoldier = new Dictionary<eArmyType, int>();
	//治疗次数
	private Dictionary<eArmyType, int> cureTimes = new Dictionary<eArmyType, int>();
	/// <summary>
	/// Hurt army types in ascending enum order; rebuilt by each RefreshHospital and left empty when
	/// there are no hurt soldiers.
	/// </summary>
	public List<eArmyType> orderTypeList = new List<eArmyType>();
	//读取公式参数
	private int param1;
	/// <summary>
	/// Cost formula parameters read once in the constructor. param1 caps the cure-count multiplier
	/// and param2 is a shared divisor. param3 holds one divisor per resource for trainCost keys "1"
	/// to "4" at indices 0 to 3, and allparam holds the matching divisors for the diamond variants.
	/// </summary>
	private int param2;
	private List<int> param3;
	private List<int> allparam;
	/// <summary>
	/// int.Parse throws if either scalar parameter is not an integer. The two list parameters are
	/// JSON arrays, and MiniJSON returns integers as long, hence the (int)(long) cast. If a text is
	/// not a JSON array the list stays empty, and the cost methods that index it throw.
	/// </summary>
	public HospitalDatabase()
	{
		param1 = int.Parse(LanguageManager.Instance.GetParameter("HospitalTreatParam_1"));
		param2 = int.Parse(LanguageManager.Instance.GetParameter("HospitalTreatParam_2"));
		param3 = new List<int>();
		allparam = new List<int>();
		string param3Text = LanguageManager.Instance.GetParameter("healResParm");
		var p3 = MiniJSON.Json.Deserialize(param3Text) as List<object>;
		if (p3 != null && p3.Count > 0) {
			for(int index = 0; index < p3.Count; index++)
			{
				int per = (int)(long)p3[index];
				param3.Add(per);
			}
		}
		param3Text = LanguageManager.Instance.GetParameter("allHealResParm");
		p3 = MiniJSON.Json.Deserialize(param3Text) as List<object>;
		if (p3 != null && p3.Count > 0) {
			for(int index = 0; index < p3.Count; index++)
			{
				int per = (int)(long)p3[index];
				allparam.Add(per);
			}
		}
	}
	public void RefreshHospital(HospitalStatus status)
	{
		ArmyDatabase _armyDb = DatabaseManager.ArmyDatabase;
		ArmyConfig _config = null;
		// Clearing first lets the Add calls below start from empty dictionaries; a soldier_id
		// repeated inside one status list still makes Dictionary.Add throw.
		ClearCache();
		// tempTimer sums count times per-soldier cure time over all hurt soldiers, e.g. 10
		// soldiers at 6 s plus 5 at 12 s gives 120 s.
		int tempTimer = 0;
		if (status.soldiers != null && status.soldiers.Count > 0) {
			for(int i = 0; i < status.soldiers.Count; i++)
			{
				_config = _armyDb.GetArmyCfgByType ((eArmyType)status.soldiers [i].soldier_id);
				tempTimer += status.soldiers [i].soldier_num * GetCuringTime(_config);
				curHurtSoldier.Add((eArmyType)status.soldiers[i].soldier_id, status.soldiers[i].soldier_num);
			}
		}
		if (status.autocures != null && status.autocures.Count > 0) {
			// curCollectNum is only set here when autocures is non-empty; ClearCache does not
			// reset it, so otherwise it keeps its earlier value.
			curCollectionSoldier = 0;
			for(int i = 0; i < status.autocures.Count; i++)
			{
				curCollectionSoldier += status.autocures[i].soldier_num;
				_config = _armyDb.GetArmyCfg(status.autocures[i].soldier_id);
				curCuringSoldier.Add((eArmyType)status.autocures[i].soldier_id, status.autocures[i].soldier_num);
			}
			curCollectNum = curCollectionSoldier;
		}
		if (status.allSoldiers != null && status.allSoldiers.Count > 0) {
			for(int i = 0; i < status.allSoldiers.Count; i++)
			{
				_config = _armyDb.GetArmyCfgByType ((eArmyType)status.allSoldiers [i].soldier_id);
				allCureSoldier.Add((eArmyType)status.allSoldiers[i].soldier_id, status.allSoldiers[i].soldier_num);
			}
		}

		// These scalars are copied even when every list above is empty, so status.autocure must be
		// non-null.
		curCuringArmyType = (eArmyType)status.autocure.soldier_id;
		curCuringArmyTimer = status.autocure.last_time;
		cureArmyTimer = status.cure_one_need_time;
		totalCureArmyTimer = status.all_cured_need_time;
		deadTimer = status.autoDeadTime;
		if (status.ctimes != null && status.ctimes.Count > 0) {
			for(int i = 0; i < status.ctimes.Count; i++)
			{
				cureTimes.Add((eArmyType)status.ctimes[i].soldier_id, status.ctimes[i].times);
			}
		}

		// Only a running cure gets a countdown. The end is now plus the whole tempTimer. The start
		// is placed so that end minus start equals that type's to-be-cured count times its cure
		// time: end now+120 with 10 queued at 6 s gives start now+60. Without an allCureSoldier
		// entry for the type no countdown is started.
		if (curCuringArmyType != eArmyType.None) {
			ArmyConfig _armyCfg = DatabaseManager.ArmyDatabase.GetArmyCfgByType(curCuringArmyType);
			string texName = string.Empty;
			ArtsConfig _config2 = ConfigManager.Instance.GetConfig<ArtsConfig> (_armyCfg.icon);
			if (_config2 != null) {
				texName = _config2.pathWithName;
			}
			texName = DatabaseManager.ArmyDatabase.SetBuidingTimeIcon(_armyCfg);
			curStartTimer = DatabaseManager.SysTime;
			curEndTimer = curStartTimer + tempTimer;
			if (allCureSoldier.ContainsKey(curCuringArmyType)) {
				int num = allCureSoldier[curCuringArmyType];
				int time = curEndTimer - allCureSoldier[curCuringArmyType] * GetCuringTime(_armyCfg);
				StartCountDownCure (time, curEndTimer, texName);
			}
		}

		if (curHurtSoldier != null && curHurtSoldier.Count > 0) {
			// A bubble sort in place gives the view ascending enum order, independent of
			// dictionary enumeration order.
			orderTypeList = new List<eArmyType>(curHurtSoldier.Keys);
			eArmyType et_temp = eArmyType.None;
			for(int index = 0; index < orderTypeList.Count - 1; index++)
			{
				for(int sortIndex = 0; sortIndex < orderTypeList.Count - 1 - index; sortIndex++)
				{
					if(orderTypeList[sortIndex] > orderTypeList[sortIndex + 1])
					{
						et_temp = orderTypeList[sortIndex + 1];
						orderTypeList [sortIndex + 1] = orderTypeList [sortIndex];
						orderTypeList [sortIndex] = et_temp;
					}
				}
			}
		}
		// Sent last so listeners read the fully rebuilt state.
		Message.instance.Send (MessageID.DbRefreshHospital);
	}

	/// <summary>
	/// With a total of zero soldiers it returns before any alert, army update or refresh. Otherwise
	/// it returns the soldiers to the army, sets battle power, rebuilds from the status and plays
	/// the sound and fly-icon effect.
	/// </summary>
	public void GetCuredSoldierBack(List<Soldier> soldierList, HospitalStatus status, int battleValue)
	{
		int count = 0;
		for (int i = 0; i < soldierList.Count; i++) {
			count += soldierList [i].soldier_num;
		}
		if (count == 0) {
			return;
		}
		UIManager.AlertView (string.Format (LanguageManager.Instance.GetLanguage ("HospitalView_GetSoldier"), MathUtil.SetDiamondNum(count)));
		DatabaseManager.ArmyDatabase.CureArmyBack (soldierList);
		DatabaseManager.PlayerDatabase.SetBattle (battleValue);
		RefreshHospital (status);
		SoundManager.instance.Play (26);
		Message.instance.Send (MessageID.HospitalFlyIcon, new object[]{EffectType.Power, 0, eBuildingType.Hospital});
	}

	/// <summary>
	/// Alerts with the count and localized army name, then does the same battle, army and refresh
	/// steps; the army config must exist for soldier_id.
	/// </summary>
	public void GetCuredSoldier(Soldier soldier, HospitalStatus status, int battleValue)
	{
		SoundManager.instance.Play (29);
		ArmyConfig _config = DatabaseManager.ArmyDatabase.GetArmyCfgByType ((eArmyType)soldier.soldier_id);
		UIManager.AlertView (string.Format (LanguageManager.Instance.GetLanguage ("HospitalView_CureSoldier"), MathUtil.SetDiamondNum(soldier.soldier_num), LanguageManager.Instance.GetLanguage(_config.name.ToString())));
		DatabaseManager.PlayerDatabase.SetBattle (battleValue);
		DatabaseManager.ArmyDatabase.CureArmyBack (soldier);
		RefreshHospital (status);
	}

	/// <summary>
	/// Same steps as the single-soldier overload, with a fixed alert text and no zero-count check.
	/// </summary>
	public void GetCuredSoldier(List<Soldier> soldierList, HospitalStatus status, int battleValue)
	{
		SoundManager.instance.Play (29);
		UIManager.AlertView (LanguageManager.Instance.GetLanguage ("HospitalView_CureAllSoldier"));
		DatabaseManager.PlayerDatabase.SetBattle (battleValue);
		DatabaseManager.ArmyDatabase.CureArmyBack (soldierList);
		RefreshHospital (status);
	}

	/// <summary>
	/// Reuses the existing hospitalTime entry when there is one. needTime is the server's total
	/// cure time, not endTime minus startTime. The callback clears the entry when the countdown
	/// completes, and an end time already reached clears it at once.
	/// </summary>
	void StartCountDownCure(int startTime, int endTime, string iconName)
	{
		if (endTime > DatabaseManager.SysTime)
		{
			BuildQueueData _data = DatabaseManager.BuildingDatabase.hospitalTime;
			if (_data == null) {
				_data = new BuildQueueData ();
			}
			_data.icon = iconName;
			_data.startTime = startTime;
			_data.endTime = endTime;
			_data.needTime = totalCureArmyTimer;
			_data.callBack = delegate() {
				DatabaseManager.BuildingDatabase.hospitalTime = null;
			};
			DatabaseManager.BuildingDatabase.hospitalTime = _data;
		}
		else
		{
			DatabaseManager.BuildingDatabase.hospitalTime = null;
		}
	}
	//清理数据
	public void ClearCache()
	{
		curHurtSoldier.Clear ();
		curCuringSoldier.Clear ();
		allCureSoldier.Clear ();
		cureTimes.Clear ();
		orderTypeList.Clear ();
		curCuringArmyType = eArmyType.None;
		curCuringArmyTimer = 0;
		curCollectionSoldier = 0;
		curStartTimer = 0;
		curEndTimer = 0;
		// Dropping hospitalTime here means a refresh without a running cure leaves no countdown.
		DatabaseManager.BuildingDatabase.hospitalTime = null;
		deadTimer = 0;
	}
	//是否有治疗中的伤兵
	public bool isHasHurtCuring()
	{
		bool isHas = false;
		// True until the end time from the last refresh passes; after ClearCache curEndTimer is 0,
		// so this is false.
		if (DatabaseManager.SysTime < curEndTimer)
		{
			isHas = true;
		}
		return isHas;
	}
	//获取一个兵种伤兵的数量
	public int GetHurtSoldierByType(eArmyType type)
	{
		// Types not in the dictionary count as 0.
		int num = 0;
		if (curHurtSoldier.ContainsKey (type)) {
			num = curHurtSoldier [type];
		} 
		return num;
	}
	//获取一个兵种治疗中的兵的数量
	public int GetCuredSoldierByType(eArmyType type)
	{
		int num = 0;
		if (curCuringSoldier.ContainsKey (type)) {
			num = curCuringSoldier [type];
		} 
		return num;
	}
	//是否显示跑出加号
	public void ShowHospitalPao()
	{
		//判断是否有正在治疗的伤兵
		if (isHasHurtCuring ()) {
			//根据当前时间与开始时间的间隔计算可收取士兵数量
			int time = DatabaseManager.SysTime - curStartTimer;
			// curStartTimer is the time of the last refresh, so time is seconds since then.
			// Passing the server's remaining time for the current soldier adds one, and each full
			// per-soldier cure time adds one more, plus those already curing. Example: 30 s
			// elapsed, 5 s remaining, 6 s each, 4 curing gives 1 + 5 + 4 = 10; with 40 hurt that
			// is 0.25.
			ArmyConfig _armyCfg = DatabaseManager.ArmyDatabase.GetArmyCfgByType (curCuringArmyType);
			curCollectNum = 0;
			if (time > curCuringArmyTimer) {
				curCollectNum += 1;
			}
			curCollectNum += time / GetCuringTime(_armyCfg);
			curCollectNum += GetCuredSoldierByType (curCuringArmyType);
			float per = (float)curCollectNum / (float)GetHurtSoldierByType (curCuringArmyType);
			// At 20 % of the type's hurt count, or when another type has finished, the hospital
			// building gets the collect callback.
			if (per >= 0.2f || IsHasATypeAllCure()) {
				DatabaseManager.BuildingDatabase.hospitalCallBack = callback;
			}
		}
	}

	/// <summary>
	/// Zeroing the count makes isShowPao false until ShowHospitalPao recounts, then the finished
	/// soldiers are requested from the server.
	/// </summary>
	public void callback(){
		curCollectNum = 0;
		//向服务器发送治疗完成士兵请求
		Client.Instance.ClientSender.GetAutoCureCompleteSolider ();
	}

	public bool isShowPao()
	{
		return curCollectNum > 0;
	}

	public int GetHurtSoldierAmount()
	{
		int count = 0;
		List<int> hurtNumList = new List<int> (curHurtSoldier.Values);
		for (int i = 0; i < hurtNumList.Count; i++) {
			count += hurtNumList [i];
		}
		return count;
	}
	//立即治疗需要的金币
	public long GetAllCureCoins()
	{
		//获取所有兵种所需金币数量
		long num = 0;
		// Every hurt type except the one curing is priced at its full hurt count.
		List<eArmyType> typeList = new List<eArmyType> (curHurtSoldier.Keys);
		for (int i = 0; i < typeList.Count; i++) {
			if (typeList [i] != curCuringArmyType) {
				num += CureArmyCost (typeList [i], curHurtSoldier [typeList [i]]);
			}
		}
		ArmyConfig _armyCfg = DatabaseManager.ArmyDatabase.GetArmyCfgByType (curCuringArmyType);
		// The curing type is priced by the soldiers still left, rounded up from the remaining
		// time: 25 s left at 6 s each is 4 remainder 1, so 5.
		int time = curEndTimer - DatabaseManager.SysTime;
		int tempNum = time / GetCuringTime(_armyCfg);
		int tempCureTime = time % GetCuringTime(_armyCfg);
		if (tempCureTime > 0) {
			tempNum += 1;
		}
		num += CureArmyCost (curCuringArmyType, tempNum);
		return num;
	}
	//按兵种计算立即治疗所需金币
	public long CureArmyCost(eArmyType type, int num)
	{
		// Cost is base times count times multiplier, divided by param2 and then by param3[0], in
		// long integer division from left to right. The base is element 2 of trainCost["1"], and
		// the multiplier is 1 plus the type's cure count, capped at param1. Example: base 100, 10
		// soldiers, cured twice gives multiplier 3; with param2 10 and param3[0] 2, 3000 / 10 / 2
		// = 150. Key "1" is read directly, so a config without it throws.
		ArmyConfig _config = DatabaseManager.ArmyDatabase.GetArmyCfgByType (type);
		long tempCostNum = _config.trainCost["1"][2];
		int per = 1;
		if (cureTimes.ContainsKey (type)) {
			per += (int)cureTimes [type];
		}
		per = Mathf.Min (per, param1);
		tempCostNum = tempCostNum * num * per / param2 / param3[0];
		return tempCostNum;
	}
	//按兵种计算立即治疗所需木材
	public long CureArmyWood(eArmyType type, int num)
	{
		// Same formula as CureArmyCost with key "2" and param3[1]; 0 when the army has no such
		// cost.
		ArmyConfig _config = DatabaseManager.ArmyDatabase.GetArmyCfgByType (type);
		List<int> intList;
		if (!_config.trainCost.TryGetValue ("2", out intList)) {
			return 0;
		}
		long tempCostNum = _config.trainCost["2"][2];
		int per = 1;
		if (cureTimes.ContainsKey (type)) {
			per += (int)cureTimes [type];
		}
		per = Mathf.Min (per, param1);
		tempCostNum = tempCostNum * num * per / param2 / param3[1];
		return tempCostNum;
	}
	//按兵种计算立即治疗所需石头
	public long CureArmyStone(eArmyType type, int num)
	{
		// Same formula with key "3" and param3[2]; 0 without that cost.
		ArmyConfig _config = DatabaseManager.ArmyDatabase.GetArmyCfgByType (type);
		List<int> intList;
		if (!_config.trainCost.TryGetValue ("3", out intList)) {
			return 0;
		}
		long tempCostNum = _config.trainCost["3"][2];
		int per = 1;
		if (cureTimes.ContainsKey (type)) {
			per += (int)cureTimes [type];
		}
		per = Mathf.Min (per, param1);
		tempCostNum = tempCostNum * num * per / param2 / param3[2];
		return tempCostNum;
	}
	//按兵种计算立即治疗所需铁矿
	public long CureArmyIron(eArmyType type, int num)
	{
		// Same formula with key "4" and param3[3]; 0 without that cost.
		ArmyConfig _config = DatabaseManager.ArmyDatabase.GetArmyCfgByType (type);
		List<int> intList;
		if (!_config.trainCost.TryGetValue ("4", out intList)) {
			return 0;
		}
		long tempCostNum = _config.trainCost["4"][2];
		int per = 1;
		if (cureTimes.ContainsKey (type)) {
			per += (int)cureTimes [type];
		}
		per = Mathf.Min (per, param1);
		tempCostNum = tempCostNum * num * per / param2 / param3[3];
		return tempCostNum;
	}
	//按资源计算钻石数
	public int GetAllCureCoinsByDia(eProperty type)
	{
		// Includes the curing type at its full hurt count; a property other than the four
		// resources adds nothing and yields 0.
		int num = 0;
		List<eArmyType> typeList = new List<eArmyType> (curHurtSoldier.Keys);
		for (int i = 0; i < typeList.Count; i++) {
			if (type == eProperty.Gold) {
				num += CureArmyCostByDia (typeList [i], curHurtSoldier [typeList [i]]);
			} else if (type == eProperty.Wood) {
				num += CureArmyWoodByDia (typeList [i], curHurtSoldier [typeList [i]]);
			} else if (type == eProperty.Stone) {
				num += CureArmyStoneByDia (typeList [i], curHurtSoldier [typeList [i]]);
			} else if (type == eProperty.IronOre) {
				num += CureArmyIronByDia (typeList [i], curHurtSoldier [typeList [i]]);
			}
		}
		return num;
	}
	//按兵种计算立即治疗所需钻石
	public int CureArmyCostByDia(eArmyType type, int num)
	{
		// Result is base times count divided by allparam[0] in int arithmetic, e.g. 100 × 10 / 50
		// = 20.
		ArmyConfig _config = DatabaseManager.ArmyDatabase.GetArmyCfgByType (type);
		int tempCostNum = _config.trainCost["1"][2];
		int per = 5;
		if (cureTimes.ContainsKey (type)) {
			per += (int)cureTimes [type];
		}
		per = Mathf.Min (per, 30);
		tempCostNum = tempCostNum * num / allparam[0];
		return tempCostNum;
	}
	//按兵种计算立即治疗所需木材（钻石数）
	public int CureArmyWoodByDia(eArmyType type, int num)
	{
		// Same as CureArmyCostByDia with key "2" and allparam[1]; 0 without that cost.
		ArmyConfig _config = DatabaseManager.ArmyDatabase.GetArmyCfgByType (type);
		List<int> intList;
		if (!_config.trainCost.TryGetValue ("2", out intList)) {
			return 0;
		}
		int tempCostNum = _config.trainCost["2"][2];
		int per = 5;
		if (cureTimes.ContainsKey (type)) {
			per += (int)cureTimes [type];
		}
		per = Mathf.Min (per, 30);
		tempCostNum = tempCostNum * num / allparam[1];
		return tempCostNum;
	}
	//按兵种计算立即治疗所需石头（钻石数）
	public int CureArmyStoneByDia(eArmyType type, int num)
	{
		// Same with key "3" and allparam[2]; 0 without that cost.
		ArmyConfig _config = DatabaseManager.ArmyDatabase.GetArmyCfgByType (type);
		List<int> intList;
		if (!_config.trainCost.TryGetValue ("3", out intList)) {
			return 0;
		}
		int tempCostNum = _config.trainCost["3"][2];
		int per = 5;
		if (cureTimes.ContainsKey (type)) {
			per += (int)cureTimes [type];
		}
		per = Mathf.Min (per, 30);
		tempCostNum = tempCostNum * num / allparam[2];
		return tempCostNum;
	}
	//按兵种计算立即治疗所需铁矿（钻石数）
	public int CureArmyIronByDia(eArmyType type, int num)
	{
		// Same with key "4" and allparam[3]; 0 without that cost.
		ArmyConfig _config = DatabaseManager.ArmyDatabase.GetArmyCfgByType (type);
		List<int> intList;
		if (!_config.trainCost.TryGetValue ("4", out intList)) {
			return 0;
		}
		int tempCostNum = _config.trainCost["4"][2];
		int per = 5;
		if (cureTimes.ContainsKey (type)) {
			per += (int)cureTimes [type];
		}
		per = Mathf.Min (per, 30);
		tempCostNum = tempCostNum * num / allparam[3];
		return tempCostNum;
	}
	//根据加速
	public int GetCuringTime(ArmyConfig config)
	{
		// Divides the train time by 1 plus both training speed bonuses plus the talent value, then
		// truncates: 60 s with a 0.5 bonus gives 60 / 1.5 = 40. A null config gives 0.
		int num = 0;
		if (config != null) {
			num = config.trainTime;
			int reduceTime = 0;
			//再生光环可以减少治疗士兵时间
			if (DatabaseManager.TalentDatabase.IsTalentActive(1080013)) {
				reduceTime = (int)DatabaseManager.TalentDatabase.GetTalentParameter(1080013, 0);
			}
			float addPerspeed = PlayerNumerical.instance.GetTrainAddSpeed() + PlayerNumerical.instance.GetTrainBasicSpeed();
			float tempTime = num / (1 + addPerspeed + reduceTime);
			num = (int)tempTime;
		}
		return num;
	}
	//是否有一种兵已经治疗完成
	private bool IsHasATypeAllCure()
	{
		// True when a type other than the curing one has soldiers curing and a stored hurt count
		// of 0.
		bool isHas = false;
		//判断所有伤兵
		List<eArmyType> typeList = new List<eArmyType> (curHurtSoldier.Keys);
		for (int i = 0; i < typeList.Count; i++) {
			if (typeList [i] != curCuringArmyType && GetCuredSoldierByType(typeList[i]) > 0 && GetHurtSoldierByType(typeList[i]) == 0) {
				isHas = true;
				break;
			}
		}
		return isHas;
	}
}
