/*
 * Owns the map's armies. Moving armies are keyed by gfbID in armyDic, short-lived attack effects
 * sit in armyAtkList, and both kinds take their root objects from a stack of inactive prefab
 * instances and return them there. SetArmy shows, updates or removes an army depending on whether
 * its position lies inside the map rectangle. The selection id is kept so an army can be picked
 * once it exists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Dragon;

//*军团逻辑
public class MapArmyLogic
{
	private Transform cameraTransform;

	private MapOperate mapOperate;
	
	private Transform container;

	private Dictionary<string, MapArmy> armyDic;
	private List<MapArmyAttack> armyAtkList;

	/// <summary>
	/// Inactive prefab instances; AddToPool deactivates them, and GetAtPool reactivates one or
	/// instantiates a new one.
	/// </summary>
	private Stack<GameObject> pools;

	private string selectId;

	public MapArmyLogic(MapOperate mapOperate, Transform container)
	{
		this.mapOperate = mapOperate;
		this.container = container;

		armyDic = new Dictionary<string, MapArmy>();
		armyAtkList = new List<MapArmyAttack>();
		pools = new Stack<GameObject>();

		cameraTransform = GameMain.MainCamera.transform;
	}
	
	//设置军团
	public void SetArmy(BattleData battleData)
	{
		Vector3 position = DatabaseManager.BattleDatabase.GetArmyPos(battleData);

		MapArmy mapArmy;
		armyDic.TryGetValue(battleData.gfbID, out mapArmy);

		// Armies outside the rectangle are removed, so only those inside keep sprites.
		if(MapUtils.IsPointRect(position.x, position.z, MapUtils.rectLeftTopX, MapUtils.rectLeftTopY, MapUtils.rectRightBottomX, MapUtils.rectRightBottomY)){

			if(mapArmy == null){

				GameObject gameObject = GetAtPool();
				gameObject.name = battleData.gfbID;
				mapArmy = MapArmy.Create(gameObject, this);
				
				armyDic.Add(battleData.gfbID, mapArmy);

			}

			mapArmy.SetData(battleData, cameraTransform);

			if(battleData.eventType == BattleEvent.SiegeBattle_Back){
				
				selectId = string.Empty;

			}

			// Re-applies any pending selection, now that this army may exist.
			SelectArmy(selectId);

		}else{

			RemoveArmy(battleData.gfbID);

		}
	}
	
	//移除军团
	public void RemoveArmy(string gfbID)
	{
		BattleData battleData = DatabaseManager.BattleDatabase.GetBattleData(gfbID);

		if(battleData != null){

			// Set before the MapArmy is cleared, so the next SetArmy for this id rebuilds the
			// sprites rather than only moving the root.
			battleData.isFormation = true;

		}

		MapArmy mapArmy;
		if(armyDic.TryGetValue(gfbID, out mapArmy)){

			armyDic.Remove(gfbID);
			mapArmy.Clear();

		}

		if(selectId == gfbID){

			mapOperate.SetArmy(null);
			selectId = string.Empty;

		}
	}
	
	//获取军团
	public MapArmy GetArmy(string gfbID)
	{
		MapArmy mapArmy;
		armyDic.TryGetValue(gfbID, out mapArmy);
		
		return mapArmy;
	}
	
	//获取军团键值列表
	public List<string> GetArmys()
	{
		return new List<string>(armyDic.Keys);
	}
	
	//选中军团
	public void SelectArmy(string gfbID)
	{
		// When the id is found, the army goes to mapOperate and selectId is reset to empty. When
		// it is not found, mapOperate gets null and the id stays stored, so the next SetArmy tries
		// it again.
		selectId = gfbID;

		MapArmy mapArmy = null;

		if(!string.IsNullOrEmpty(selectId)){
			
			if(armyDic.TryGetValue(gfbID, out mapArmy)){
				
				selectId = string.Empty;
				
			}
			
			mapOperate.SetArmy(mapArmy);

		}
	}

	//设置军团攻击
	public void SetArmyAttack(BroadBattle broadBattle)
	{
		GameObject gameObject = GetAtPool();
		gameObject.name = "ArmyAttack";
		MapArmyAttack mapArmyAttack = MapArmyAttack.Create(gameObject, this);
		mapArmyAttack.SetData(broadBattle);

		armyAtkList.Add(mapArmyAttack);
	}
	
	public void RemoveArmyAttack(MapArmyAttack mapArmyAttack)
	{
		armyAtkList.Remove(mapArmyAttack);

		mapArmyAttack.Dispose();
		mapArmyAttack = null;
	}

	public void Dispose()
	{
		mapOperate = null;
		container = null;

		cameraTransform = null;

		if(armyDic != null){

			foreach(MapArmy i in armyDic.Values){

				i.Dispose();

			}

			armyDic.Clear();

		}

		if(armyAtkList != null){

			for(int i = 0, l = armyAtkList.Count; i < l; i ++){
				
				armyAtkList[i].Dispose();
				
			}
			
			armyAtkList.Clear();
			armyAtkList = null;

		}
		
		// The Dispose calls above push the roots in use back into this stack, so destroying the
		// stack removes those objects as well.
		if(pools != null){
			
			while(pools.Count > 0){
				
				Object.DestroyImmediate(pools.Pop());
				
			}
			
			pools.Clear();
			pools = null;
			
		}
	}

	//添加到池
	public void AddToPool(GameObject obj)
	{
		obj.SetActive(false);
		
		pools.Push(obj);
	}

	//在池中获取
	public GameObject GetAtPool()
	{
		GameObject obj;
		
		if(pools.Count > 0){
			
			obj = pools.Pop();
			
		}else{
			
			// New instances are loaded from Resources and parented under container.
			obj = (GameObject)Object.Instantiate(Resources.Load("Prefabs/Map/MapArmy"));
			obj.transform.parent = container;
			
		}
		
		obj.SetActive(true);
		
		return obj;
	}

}
