/*
 * Shows one marching group on the map. It is a pooled root object whose child sprites are built
 * from a BattleData and whose position comes from the battle database. MapArmyLogic calls Create
 * with a pooled GameObject and then SetData. SetData lays out the sprites through SetFormation and
 * places the root through SetMove. Later SetData calls only reposition the root, unless
 * battleData.isFormation has been set again. Sprites come from AnimationManager and are tracked in
 * aniList, so RemoveFormation can hand each one back before a rebuild or on Clear. Clear also
 * returns the root to MapArmyLogic's pool, and Dispose further drops the list and the logic
 * reference.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//*移动的军团
public class MapArmy
{
	/// <summary>
	/// Root of the pooled prefab. Every sprite is parented here and SetMove moves it; null means
	/// the army has been cleared.
	/// </summary>
	public Transform mTransform;
	
	private MapArmyLogic mapArmyLogic;
	/// <summary>
	/// Every sprite created by the formation methods, kept so RemoveFormation can release them all
	/// from AnimationManager.
	/// </summary>
	private List<SimpleAnimation> aniList;
	/// <summary>
	/// Child named "Collider" of the root. Its rotation is aligned with the travel direction
	/// whenever a formation is built.
	/// </summary>
	private Transform colliderTf;
	private BoxCollider collider;
	
	/// <summary>
	/// Data the army currently shows; SetFormation reads its isFormation flag and clears it.
	/// </summary>
	public BattleData battleData;
	private Transform cameraTf;
	
	public MapArmy(MapArmyLogic mapArmyLogic)
	{
		this.mapArmyLogic = mapArmyLogic;
		aniList = new List<SimpleAnimation>();
	}
	
	/// <summary>
	/// Reuses an instance from the static stack when it holds one, otherwise constructs a new one.
	/// In both cases InitArmy binds it to the given GameObject, so SetData must follow before
	/// anything is shown.
	/// </summary>
	public static MapArmy Create(GameObject gameObject, MapArmyLogic mapArmyLogic)
	{
		MapArmy army;

		if(pools.Count > 0){
		
			army = pools.Pop();

		}else{
		
			army = new MapArmy(mapArmyLogic);

		}

		army.InitArmy(gameObject);

		return army;
	}
	
	/// <summary>
	/// The order matters: SetFormation reads battleData and hands cameraTf to each sprite, so both
	/// fields are assigned first. SetMove then places the root.
	/// </summary>
	public void SetData(BattleData battleData, Transform cameraTf)
	{
		this.battleData = battleData;
		this.cameraTf = cameraTf;

		SetFormation();
		SetMove();
	}
	
	/// <summary>
	/// Sprites are released before the root goes back to the pool, so none stay parented to an
	/// inactive object. The null check lets a second Clear pass without pooling the root twice.
	/// </summary>
	public void Clear()
	{
		battleData = null;
		cameraTf = null;

		RemoveFormation();

		colliderTf = null;
		collider = null;
		
		if(mTransform != null){

			mapArmyLogic.AddToPool(mTransform.gameObject);
			mTransform = null;

		}
	}

	/// <summary>
	/// The instance must not be used after this, because the formation methods read aniList, which
	/// is now null.
	/// </summary>
	public void Dispose()
	{
		Clear();

		aniList = null;
		mapArmyLogic = null;
	}

	private void InitArmy(GameObject gameObject)
	{
		mTransform = gameObject.transform;

		// The prefab must have a child named "Collider" that holds a BoxCollider.
		colliderTf = mTransform.Find("Collider");
		collider = colliderTf.GetComponent<BoxCollider>();
	}
	
	//布局军阵
	private void SetFormation()
	{
		// Sprites are only built while isFormation is true. Clearing it here means later SetData
		// calls just move the root; RemoveArmy sets it true again so that the next SetArmy
		// rebuilds.
		if(battleData.isFormation){
			
			battleData.isFormation = false;
			
			RemoveFormation();
			
			//公共
			
			AnimationManager aniMng = AnimationManager.instance;
			int i, j, k, l;
			int row = 1, col = 1;
			int shadowRow;
			int time = int.MaxValue;
			int layer = LayerMask.NameToLayer("Army");
			float offX = 0;
			float offZ = 0;
			string armyType;
			string[] armyTypes;
			SimpleAnimation animation;
			Transform animationTF;
			Vector3 scale = Vector3.zero;
			Vector3 center, size, pos;
			bool isRemoteArmy = false;
			bool flipX;
			Color shadowColor = Color.black;
			bool isNegtive = false;
			// Points local +z from endPos back toward startPos, so offsets with a larger z are
			// rotated to trail behind the front sprites.
			Quaternion rotation = Quaternion.LookRotation(battleData.startPos - battleData.endPos, Vector3.up);

			// Gathering, collecting and warehouse trips with no defender (defencer 0 or less) show
			// one carriage at scale 0.7 with a 16-step direction. The transport branch below does
			// the same.
			if((battleData.eventType == BattleEvent.Resource_Go 
			|| battleData.eventType == BattleEvent.Alliance_Collect_Start 
			|| battleData.eventType == BattleEvent.Resource_Back 
			|| battleData.eventType == BattleEvent.Alliance_Collect_Back 
			|| battleData.eventType == BattleEvent.AllianceWarehouse_Go 
			|| battleData.eventType == BattleEvent.AllianceWarehouse_Back)
			&& battleData.defencer <= 0){

				scale.x = scale.y = scale.z = 0.7f;

				armyTypes = new string[]{"Carriage"};
				j = GameUtils.GetDirection(battleData.startPos, battleData.endPos, 16, true);

			}else if(battleData.eventType == BattleEvent.RESOURCE_TRANSPORT_BACK 
			|| battleData.eventType == BattleEvent.RESOURCE_TRANSPORT_GO){
				
				scale.x = scale.y = scale.z = 0.7f;

				armyTypes = new string[]{"Carriage"};
				j = GameUtils.GetDirection(battleData.startPos, battleData.endPos, 16, true);

			}else if(battleData.eventType == BattleEvent.Spy_Player_Go 
			|| battleData.eventType == BattleEvent.Spy_Player_Back 
			|| battleData.eventType == BattleEvent.Spy_Resource_Go 
			|| battleData.eventType == BattleEvent.Spy_Resource_Back 
			|| battleData.eventType == BattleEvent.Spy_Alliance_Go 
			|| battleData.eventType == BattleEvent.Spy_Alliance_Back){

				// Spy trips show one Army203 sprite at scale 0.5 with an 8-step direction.
				scale.x = scale.y = scale.z = 0.5f;

				armyTypes = new string[]{"Army203"};
				j = GameUtils.GetDirection(battleData.startPos, battleData.endPos, 8, true);
				
			}else if(battleData.eventType == BattleEvent.SiegeBattle_Go 
			|| battleData.eventType == BattleEvent.SiegeBattle_Back){

				// Siege trips use their own single-sprite layout and skip the shared code below.
				SetSiegeFormation("SiegeWeaponMove", rotation);
				
				return;

			}else if(battleData.eventType == BattleEvent.Market_Go){
				
				scale.x = scale.y = scale.z = 0.5f;
				
				armyTypes = new string[]{"BusinessMan"};
				j = GameUtils.GetDirection(battleData.startPos, battleData.endPos, 8, true);
				
			}else if(battleData.eventType == BattleEvent.ArmyMass_Go 
			|| battleData.eventType == BattleEvent.ArmyMass_Battle_Back 
			|| battleData.eventType == BattleEvent.ArmyMass_Recall){

				//集结的军队去程、战斗反回、召回都需要
				isRemoteArmy = true;
				
				// Mass army trips get a collider two columns wide and three rows deep, plus 24
				// sprites in three bands: Army203, then Army201, then Army202 and Army205. A
				// negative direction is made positive and passed on as the flip flag.
				j = GameUtils.GetDirection(battleData.startPos, battleData.endPos, 8, true);

				if(j < 0){
				
					j = -j;
					isNegtive = true;

				}

				// Worked example: center.z = size.z / 2 - 0.1 puts the box's near edge at z = -0.1
				// and its far edge at size.z - 0.1. The box therefore covers rows laid out from z
				// = 0 along the rotated axis.
				size.x = MapUtils.armyColSpace * 2 + 0.2f;
				size.y = 0.2f;
				size.z = MapUtils.armyRowSpace * 3 + 0.2f;
				collider.size = size;
				center.x = 0;
				center.y = 0;
				center.z = size.z * 0.5f - 0.1f;
				collider.center = center;
				colliderTf.rotation = rotation;
				
				collider.enabled = true;
				
				offX = -MapUtils.armyHalfSpace;
				// Multiplier for the outer positions. Each (offX, offZ) pair is also used with
				// offX doubled, with offZ doubled, and with both doubled.
				int armyColSpacePlus = 2;
				
				offZ = -0.2f;
				SetArmyFormation("Army203", ActionType.Run, rotation, j, isNegtive, offX, offZ);
				SetArmyFormation("Army203", ActionType.Run, rotation, j, isNegtive, offX * armyColSpacePlus, offZ);
				SetArmyFormation("Army203", ActionType.Run, rotation, j, isNegtive, offX, offZ * armyColSpacePlus);
				SetArmyFormation("Army203", ActionType.Run, rotation, j, isNegtive, offX * armyColSpacePlus, offZ * armyColSpacePlus);

				offX = MapUtils.armyHalfSpace;
				
				offZ = -0.2f;
				SetArmyFormation("Army203", ActionType.Run, rotation, j, isNegtive, offX, offZ);
				SetArmyFormation("Army203", ActionType.Run, rotation, j, isNegtive, offX * armyColSpacePlus, offZ);
				SetArmyFormation("Army203", ActionType.Run, rotation, j, isNegtive, offX, offZ * armyColSpacePlus);
				SetArmyFormation("Army203", ActionType.Run, rotation, j, isNegtive, offX * armyColSpacePlus, offZ * armyColSpacePlus);

				offX = -MapUtils.armyHalfSpace;
				offZ = 0;
				SetArmyFormation("Army201", ActionType.Run, rotation, j, isNegtive, offX, offZ);
				SetArmyFormation("Army201", ActionType.Run, rotation, j, isNegtive, offX * armyColSpacePlus, offZ);
				SetArmyFormation("Army201", ActionType.Run, rotation, j, isNegtive, offX, offZ * armyColSpacePlus);
				SetArmyFormation("Army201", ActionType.Run, rotation, j, isNegtive, offX * armyColSpacePlus, offZ * armyColSpacePlus);

				offX = MapUtils.armyHalfSpace;
				offZ = 0;
				SetArmyFormation("Army201", ActionType.Run, rotation, j, isNegtive, offX, offZ);
				SetArmyFormation("Army201", ActionType.Run, rotation, j, isNegtive, offX * armyColSpacePlus, offZ);
				SetArmyFormation("Army201", ActionType.Run, rotation, j, isNegtive, offX, offZ * armyColSpacePlus);
				SetArmyFormation("Army201", ActionType.Run, rotation, j, isNegtive, offX * armyColSpacePlus, offZ * armyColSpacePlus);

				offX = -MapUtils.armyHalfSpace;
				offZ = 0.2f;
				SetArmyFormation("Army202", ActionType.Run, rotation, j, isNegtive, offX, offZ);
				SetArmyFormation("Army202", ActionType.Run, rotation, j, isNegtive, offX * armyColSpacePlus, offZ);
				SetArmyFormation("Army205", ActionType.Run, rotation, j, isNegtive, offX, offZ * armyColSpacePlus);
				SetArmyFormation("Army205", ActionType.Run, rotation, j, isNegtive, offX * armyColSpacePlus, offZ * armyColSpacePlus);

				offX = MapUtils.armyHalfSpace;
				offZ = 0.2f;
				SetArmyFormation("Army202", ActionType.Run, rotation, j, isNegtive, offX, offZ);
				SetArmyFormation("Army202", ActionType.Run, rotation, j, isNegtive, offX * armyColSpacePlus, offZ);
				SetArmyFormation("Army205", ActionType.Run, rotation, j, isNegtive, offX, offZ * armyColSpacePlus);
				SetArmyFormation("Army205", ActionType.Run, rotation, j, isNegtive, offX * armyColSpacePlus, offZ * armyColSpacePlus);
				
				return;

			}else{

				// Any other event shows a fixed six-sprite group. Two Army203 sit at z 0, two
				// Army201 at z 0.2, and Army202 and Army205 at z 0.3, each pair split left and
				// right by armyHalfSpace.
				isRemoteArmy = true;

				j = GameUtils.GetDirection(battleData.startPos, battleData.endPos, 8, true);

				if(j < 0){
				
					j = -j;
					isNegtive = true;

				}

				size.x = MapUtils.armyColSpace * 2 + 0.2f;
				size.y = 0.2f;
				size.z = MapUtils.armyRowSpace * 3 + 0.2f;
				collider.size = size;
				center.x = 0;
				center.y = 0;
				center.z = size.z * 0.5f - 0.1f;
				collider.center = center;
				colliderTf.rotation = rotation;

				collider.enabled = true;

				offX = -MapUtils.armyHalfSpace;
				
				offZ = 0;
				SetArmyFormation("Army203", ActionType.Run, rotation, j, isNegtive, offX, offZ);
				
				offX = MapUtils.armyHalfSpace;
				
				offZ = 0;
				SetArmyFormation("Army203", ActionType.Run, rotation, j, isNegtive, offX, offZ);
				
				offX = -MapUtils.armyHalfSpace;
				offZ = 0.2f;
				SetArmyFormation("Army201", ActionType.Run, rotation, j, isNegtive, offX, offZ);
				
				offX = MapUtils.armyHalfSpace;
				offZ = 0.2f;
				SetArmyFormation("Army201", ActionType.Run, rotation, j, isNegtive, offX, offZ);

				offX = -MapUtils.armyHalfSpace;
				offZ = 0.3f;
				SetArmyFormation("Army202", ActionType.Run, rotation, j, isNegtive, offX, offZ);
				
				offX = MapUtils.armyHalfSpace;
				offZ = 0.3f;
				SetArmyFormation("Army205", ActionType.Run, rotation, j, isNegtive, offX, offZ);

				return;

			}
			
			// Only the single-sprite branches reach this point, with row and col both 1 and
			// armyTypes holding one name.
			if(j < 0){
				
				j = -j;
				isNegtive = true;
				
			}
			
			// With col = row = 1 the box is one column wide and one row deep, plus 0.1 of margin
			// on each side.
			size.x = MapUtils.armyColSpace * col + 0.2f;
			size.y = 0.2f;
			size.z = MapUtils.armyRowSpace * row + 0.2f;
			collider.size = size;
			center.x = 0;
			center.y = 0;
			center.z = size.z * 0.5f - 0.1f;
			collider.center = center;
			colliderTf.rotation = rotation;
			
			collider.enabled = true;

			// Rows from shadowRow on are tinted black. With row = 1, a shadow battle gives
			// shadowRow = 1 >> 1 = 0, so the one sprite is tinted. Otherwise shadowRow = 1 and the
			// sprite keeps its colour.
			shadowRow = battleData.isShadow ? row >> 1 : row;
			
			l = aniList.Count;
			for(i = 0; i < row; i ++){
				
				armyType = armyTypes[i];
				
				// isRemoteArmy is false on every path that reaches this loop, so the scale set by
				// the chosen branch is kept.
				if(isRemoteArmy){
					
					MapUtils.GetArmyScale(armyType, ref scale);
					
				}
				
				flipX = i >= shadowRow;
				
				for(k = 0; k < col; k ++){
					
					animation = aniMng.Create(true);
					animation.Layer = layer;
					animation.SpriteLayer = armyType;
					
					if(flipX){
						
						animation.SpriteColor = shadowColor;
						
					}
					
					animationTF = animation.ATransform;
					animation.CameraTransform = cameraTf;
					animationTF.parent = mTransform;
					animationTF.localScale = scale;
					
					// Sprite k of row i sits at offX + k·armyColSpace across and i·armyRowSpace
					// deep before rotation. For the single sprite both values are 0, so it sits at
					// the root.
					pos.x = offX + k * MapUtils.armyColSpace;
					pos.y = 0;
					pos.z = i * MapUtils.armyRowSpace;

					// Gives the same result as rotating pos directly. A zero vector stays zero,
					// since both its normalized form and its magnitude are zero.
					pos = rotation * pos.normalized * pos.magnitude;
					
					animationTF.localPosition = pos;
					
					aniList.Add(animation);

					// Soldier sprite sets play Army_Run_1, while other sets such as the carriage
					// play Run, each with int.MaxValue as the play time.
					if(armyType == "Army201" 
					|| armyType == "Army202" 
					|| armyType == "Army203" 
					|| armyType == "Army204" 
					|| armyType == "Army205"){
						
						animation.Play(armyType, ActionType.Army_Run_1, j, isNegtive, time);
						
					}else{
						
						animation.Play(armyType, ActionType.Run, j, isNegtive, time);
						
					}

					aniMng.Add(animation);
					
				}
				
			}
		}
	}
	
	/// <summary>
	/// Places one siege sprite at z 0.3 with a fixed 0.5 by 0.8 collider centred on the root. When
	/// the 16-step direction is negative, it is made positive, the sprite is flipped, and its x
	/// offset moves from -0.25 to 0.215. Unlike the soldier layouts, this offset is not rotated.
	/// </summary>
	private void SetSiegeFormation(string aniId, Quaternion rotation)
	{
		bool flipX = false;
		int direction = GameUtils.GetDirection(battleData.startPos, battleData.endPos, 16, true);
		float offX = -0.25f;
		
		if(direction < 0){

			direction = -direction;
			flipX = true;
			offX = 0.215f;

		}
		
		Vector3 size;
		size.x = 0.5f;
		size.y = 0.2f;
		size.z = 0.8f;
		collider.size = size;
		Vector3 center;
		center.x = 0;
		center.y = 0;
		center.z = 0;
		collider.center = center;
		colliderTf.rotation = rotation;

		collider.enabled = true;
		
		//创建动画
		SimpleAnimation animation;
		Transform animationTF;
		AnimationManager aniMng = AnimationManager.instance;
		Vector3 offPos;
		Vector3 animationScale = Vector3.zero;
		MapUtils.GetArmyScale(aniId, ref animationScale);

		animation = aniMng.Create(true);
		animation.Layer = LayerMask.NameToLayer("Army");
		animation.SpriteLayer = aniId;
		animationTF = animation.ATransform;
		animation.CameraTransform = cameraTf;
		animationTF.parent = mTransform;
		animationTF.localScale = animationScale;
		offPos.x = offX;
		offPos.y = 0;
		offPos.z = 0.3f;
		animationTF.localPosition = offPos;
		
		aniList.Add(animation);
		
		animation.Play(aniId, ActionType.Run, direction, flipX, int.MaxValue);
		
		aniMng.Add(animation);
	}

	/// <summary>
	/// Adds one sprite at (offX, 0, offZ), rotated into the travel direction and sized by
	/// MapUtils.GetArmyScale for aniId. Each sprite goes into aniList so RemoveFormation can find
	/// it later.
	/// </summary>
	private void SetArmyFormation(string aniId, ActionType actionType, Quaternion rotation, int direction, bool flipX, float offX, float offZ)
	{
		//创建动画
		SimpleAnimation animation;
		Transform animationTF;
		AnimationManager aniMng = AnimationManager.instance;
		Vector3 offPos;
		Vector3 animationScale = Vector3.zero;
		MapUtils.GetArmyScale(aniId, ref animationScale);
		
		animation = aniMng.Create(true);
		animation.Layer = LayerMask.NameToLayer("Army");
		animationTF = animation.ATransform;
		animation.CameraTransform = cameraTf;
		animationTF.parent = mTransform;
		animationTF.localScale = animationScale;
		offPos.x = offX;
		offPos.y = 0;
		offPos.z = offZ;
		animation.isConsiderOffsize = true;
		offPos = rotation * offPos.normalized * offPos.magnitude;
		animationTF.localPosition = offPos;
		
		aniList.Add(animation);
		
		animation.Play(aniId, actionType, direction, flipX, int.MaxValue);
		
		aniMng.Add(animation);
	}

	//移除队形
	private void RemoveFormation()
	{
		// Each sprite is removed from AnimationManager before the list is emptied; the same list
		// is reused for the next formation.
		AnimationManager aniMng = AnimationManager.instance;
		int l = aniList.Count;
		for(int i = 0; i < l; i ++){
			
			aniMng.Remove(aniList[i]);
			
		}
		
		aniList.Clear();
	}
	
	private void SetMove()
	{
		// Takes the position from the battle database and lifts it to y 0.1. Does nothing once
		// Clear has nulled battleData.
		if(battleData != null){
		
			Vector3 position = DatabaseManager.BattleDatabase.GetArmyPos(battleData);
			position.y = 0.1f;

			mTransform.position = position;
		
		}
	}
	
	/// <summary>
	/// Instances waiting to be reused by Create, shared by every MapArmyLogic.
	/// </summary>
	private static Stack<MapArmy> pools = new Stack<MapArmy>();

}
