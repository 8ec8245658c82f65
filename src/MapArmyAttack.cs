/*
 * Plays a short attack effect between two hex cells. Six soldier sprites are laid out facing the
 * target, and each runs over two seconds to a spot on an arc near the start cell. On arrival a
 * sprite turns back and a looping sound starts. SetData fixes the two end points, builds the
 * sprites, places the root, and hands each sprite to MoveManager through SetArmyPos and
 * SetArmyMove, whose callback handles arrival. A timer started in SetData checks real time. After
 * 10 seconds it reports the attack complete and asks MapArmyLogic to remove this instance, whose
 * Dispose stops the timer, moves, sprites and sound.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Dragon;

//*攻击的军团
public class MapArmyAttack
{
	private Transform mTransform;
	
	private MapArmyLogic mapArmyLogic;
	private List<SimpleAnimation> aniList;
	private List<MoveEntity> moveList;
	/// <summary>
	/// -1 means no timer is registered. SetData only adds one when the key is -1, and Clear resets
	/// it.
	/// </summary>
	private int timeKey = -1;
	/// <summary>
	/// Real time at SetData, read from Time.realtimeSinceStartup, so the 10 second limit ignores
	/// the time scale.
	/// </summary>
	private float startTime;
	private Transform cameraTf;
	private string[] armyTypes;
	private int totalMelee;
	private int totalRemote;
	/// <summary>
	/// Radius of the arc the sprites run to; it grows between the melee and remote passes.
	/// </summary>
	private float gridRadius;
	/// <summary>
	/// Next aniList entry SetArmyPos will move; sprites are taken in the order they were created.
	/// </summary>
	private int aniIndex;
	private Vector3 startPos;
	private Vector3 endPos;
	private BroadBattle broadBattle;
	private SoundEntity soundData;
	
	public MapArmyAttack(MapArmyLogic mapArmyLogic)
	{
		this.mapArmyLogic = mapArmyLogic;
		aniList = new List<SimpleAnimation>();
		moveList = new List<MoveEntity>();
	}
	
	/// <summary>
	/// Reuses an instance from the static stack when it holds one, otherwise constructs a new one.
	/// InitArmyAttack then binds it to the GameObject.
	/// </summary>
	public static MapArmyAttack Create(GameObject gameObject, MapArmyLogic mapArmyLogic)
	{
		MapArmyAttack army;
		
		if(pools.Count > 0){
			
			army = pools.Pop();
			
		}else{
			
			army = new MapArmyAttack(mapArmyLogic);
			
		}
		
		army.InitArmyAttack(gameObject);
		
		return army;
	}
	
	public void SetData(BroadBattle broadBattle)
	{
		this.broadBattle = broadBattle;
		
		cameraTf = GameMain.MainCamera.transform;
		
		startTime = Time.realtimeSinceStartup;
		
		// Shadow battles spread the sprites 0.1 further out.
		gridRadius = HexUtils.GridRadius + (broadBattle.isShadow ? 0.1f : 0);
		
		aniIndex = 0;
		
		startPos.y = 0;
		endPos.y = 0;

		// startPos is taken from broadBattle.end and endPos from broadBattle.start; all of the
		// geometry below uses these two fields.
		HexUtils.GridToWorld(broadBattle.end.x, broadBattle.end.y, out startPos.x, out startPos.z);
		HexUtils.GridToWorld(broadBattle.start.x, broadBattle.start.y, out endPos.x, out endPos.z);
		
		// The order matters: sprites must exist and the root must be placed before SetArmyPos
		// reads each sprite's world position. The 4 melee sprites (aniList 0 to 3) go on the inner
		// arc. gridRadius then grows by armyRowSpace, and the 2 remaining sprites go on the outer
		// arc.
		SetFixedFormation();
		SetPosition();
		SetArmyPos(totalMelee);
		
		gridRadius += MapUtils.armyRowSpace;
		
		SetArmyPos(totalRemote);
		
		if(timeKey == -1){
			
			// Registered at most once per use; the callback does the 10 second check.
			timeKey = TimerManager.instance.Add(TimerCallBack, 1, int.MaxValue);
			
		}
	}
	
	/// <summary>
	/// Builds six sprites in three rows facing from startPos toward endPos. The first four (two
	/// Army203, two Army201) count as melee and the last two (Army202, Army205) as remote for the
	/// arc layout.
	/// </summary>
	private void SetFixedFormation()
	{
		//公共
		
		AnimationManager aniMng = AnimationManager.instance;
		int armyCount;
		int layer = LayerMask.NameToLayer("Army");
		float offX = 0;
		float offZ = 0;
		Vector3 scale = Vector3.zero;
		bool isNegtive = false;
		Color shadowColor = Color.black;
		
		//集合军团
		{
			// Despite its name, this holds the 8-step direction; a negative value becomes positive
			// plus a flip flag.
			armyCount = GameUtils.GetDirection(startPos, endPos, 8, true);

			if(armyCount < 0){

				armyCount = -armyCount;
				isNegtive = true;

			}

			Quaternion rotation = Quaternion.LookRotation(endPos - startPos, Vector3.up);

			//创建军团动画：Army203-长枪兵，Army201-弓兵，Army202-重装，Army205-战象兵
			offX = -MapUtils.armyHalfSpace;
			offZ = 0;
			SetArmyFormation("Army203", rotation, armyCount, isNegtive, offX, offZ);
			offX = MapUtils.armyHalfSpace;
			offZ = 0;
			SetArmyFormation("Army203", rotation, armyCount, isNegtive, offX, offZ);
			offX = -MapUtils.armyHalfSpace;
			offZ = 0.2f;
			SetArmyFormation("Army201", rotation, armyCount, isNegtive, offX, offZ);
			offX = MapUtils.armyHalfSpace;
			offZ = 0.2f;
			SetArmyFormation("Army201", rotation, armyCount, isNegtive, offX, offZ);
			offX = -MapUtils.armyHalfSpace;
			offZ = 0.3f;
			SetArmyFormation("Army202", rotation, armyCount, isNegtive, offX, offZ);
			offX = MapUtils.armyHalfSpace;
			offZ = 0.3f;
			SetArmyFormation("Army205", rotation, armyCount, isNegtive, offX, offZ);
			
			//需显示的数量
			totalMelee = 4;
			totalRemote = 2;

		}
	}
	
	/// <summary>
	/// Adds one sprite at the rotated offset (offX, 0, offZ) and starts Army_Run_1. aniList order
	/// here decides which arc each sprite later runs to.
	/// </summary>
	private void SetArmyFormation(string aniId, Quaternion rotation, int direction, bool flipX, float offX, float offZ)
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
		animation.SpriteLayer = aniId;
		animationTF = animation.ATransform;
		animation.CameraTransform = cameraTf;
		animationTF.parent = mTransform;
		animationTF.localScale = animationScale;
		offPos.x = offX;
		offPos.y = 0;
		offPos.z = offZ;
		offPos = rotation * offPos.normalized * offPos.magnitude;
		animationTF.localPosition = offPos;
		
		aniList.Add(animation);
		
		animation.Play(aniId, ActionType.Army_Run_1, direction, flipX, int.MaxValue);
		
		aniMng.Add(animation);
	}
	
	public void Clear()
	{
		// The timer goes first, then moves, then sprites, so nothing still refers to a sprite once
		// it is released. The looping sound is stopped and its handle dropped last.
		TimerManager.instance.Remove(timeKey);
		timeKey = -1;
		
		RemoveMove();
		
		RemoveFormation();

		cameraTf = null;
		broadBattle = null;
		
		if(mTransform != null){
			
			mapArmyLogic.AddToPool(mTransform.gameObject);
			mTransform = null;
			
		}
		
		if(soundData != null){

			SoundManager.instance.Stop(soundData);
			soundData = null;

		}
	}
	
	public void Dispose()
	{
		Clear();
		
		aniList = null;
		moveList = null;
		mapArmyLogic = null;
	}
	
	/// <summary>
	/// Disables the collider on the pooled prefab; a MapArmy layout turns it back on when the
	/// object is reused.
	/// </summary>
	private void InitArmyAttack(GameObject gameObject)
	{
		mTransform = gameObject.transform;
		
		BoxCollider collider = mTransform.Find("Collider").GetComponent<BoxCollider>();
		collider.enabled = false;
	}
	
	/// <summary>
	/// Runs on each timer tick. Once more than 10 seconds of real time have passed since SetData,
	/// it reports the attack and has MapArmyLogic remove and Dispose this instance.
	/// </summary>
	private void TimerCallBack(int count)
	{
		if(Time.realtimeSinceStartup - startTime > 10f){
			
			DatabaseManager.BattleDatabase.AttackComplete(broadBattle);
			
			mapArmyLogic.RemoveArmyAttack(this);
			
		}
	}
	
	private void SetPosition()
	{
		// Puts the root one grid radius from startPos toward endPos, at height 0.1.
		Vector3 center = (endPos - startPos).normalized;

		Vector3 position = startPos + center * HexUtils.GridRadius;
		position.y = 0.1f;
		mTransform.position = position;
	}
	
	//移除队形
	private void RemoveFormation()
	{
		AnimationManager aniMng = AnimationManager.instance;
		int l = aniList.Count;
		for(int i = 0; i < l; i ++){
			
			aniMng.Remove(aniList[i]);
			
		}
		
		aniList.Clear();
		
		armyTypes = null;
	}
	
	private void SetFormation(List<BattleSoldier> armyList, int armyCount)
	{
		AnimationManager aniMng = AnimationManager.instance;
		int i, j, l, direction;
		int time = int.MaxValue;
		int layer = LayerMask.NameToLayer("Army");
		float offX = 0;
		string armyType;
		SimpleAnimation animation;
		Transform animationTF;
		Vector3 scale = Vector3.zero;
		Vector3 pos;
		bool isNegtive = false;
		Color shadowColor = Color.black;

		direction = GameUtils.GetDirection(startPos, endPos, 8, true);
		
		if(direction < 0){
			
			direction = -direction;
			isNegtive = true;
			
		}

		int row, col;

		DatabaseManager.BattleDatabase.GetFormation(armyList, armyCount, false, out row, out col, out armyTypes);

		SetArmyNum(col);

		offX = -MapUtils.armyColSpace;

		if(col % 2 == 0){

			offX = ((col >> 1) - 1) * -MapUtils.armyColSpace;
			offX -= MapUtils.armyHalfSpace;
		
		}

		Quaternion rotation = Quaternion.LookRotation(endPos - startPos, Vector3.up);

		l = aniList.Count;
		for(i = 0; i < row; i ++){
			
			armyType = armyTypes[i];

			MapUtils.GetArmyScale(armyType, ref scale);

			for(j = 0; j < col; j ++){
				
				animation = aniMng.Create(true);
				animation.Layer = layer;
				animation.SpriteLayer = armyType;

				if(broadBattle.isShadow){
					
					animation.SpriteColor = shadowColor;
					
				}

				animationTF = animation.ATransform;
				animation.CameraTransform = cameraTf;
				animationTF.parent = mTransform;
				animationTF.localScale = scale;

				pos.x = offX + j * MapUtils.armyColSpace;
				pos.z = i * MapUtils.armyRowSpace;
				pos.y = 0;

				pos = rotation * pos.normalized * pos.magnitude;

				animationTF.localPosition = pos;
				
				aniList.Add(animation);

				animation.Play(armyType, ActionType.Run, direction, isNegtive, time);
				
				aniMng.Add(animation);
				
			}
			
		}
	}

	private void SetArmyNum(int col)
	{
		totalMelee = 0;
		totalRemote = 0;
		
		foreach(string i in armyTypes){
			
			if(i.Equals("Army201") || i.Equals("Army203")){
				
				totalMelee ++;
				
			}else{
				
				totalRemote ++;
				
			}
			
		}
		
		totalMelee *= col;
		totalRemote *= col;
	}
	
	/// <summary>
	/// Places armyNum sprites on arcs around startPos on the endPos side, up to 10 per arc and 20
	/// degrees apart. Example with armyNum = 4: one arc with j = 4, so the angles start at
	/// -4·20·0.5 = -40 and run -40, -20, 0, 20 degrees about the y axis. With armyNum = 20, both
	/// arcs get 10, since (i+1)·10 &gt; 20 is false for i = 0 and i = 1.
	/// </summary>
	private void SetArmyPos(int armyNum)
	{
		int i, j, k, l;
		float posX;
		Vector3 line, position, offset;
		Quaternion quaternion;
		
		line = (startPos - endPos).normalized;

		offset.x = offset.z = 0;

		l = Mathf.CeilToInt(armyNum / 10f);

		for(i = 0; i < l; i ++){
			
			j = (i + 1) * 10 > armyNum ? armyNum % 10 : 10;
			
			posX = -j * 20f * 0.5f;
			// The increase accumulates: the second arc adds 0.1 and the third adds 0.2 more.
			gridRadius += i * 0.1f;
			
			for(k = 0; k < j; k ++){
				
				offset.y = posX;
				quaternion = Quaternion.Euler(offset);
				
				// line points from endPos to startPos, so subtracting it moves the point toward
				// endPos.
				position = startPos - quaternion * line * gridRadius;
				SetArmyMove(aniList[aniIndex ++], position);
				
				posX += 20f;

			}
			
		}
	}
	
	//移除移动
	private void RemoveMove()
	{
		MoveManager moveMng = MoveManager.instance;
		int l = moveList.Count;
		for(int i = 0; i < l; i ++){
			
			moveMng.Remove(moveList[i]);
			
		}
		
		moveList.Clear();
	}
	
	/// <summary>
	/// Turns the world gap between the sprite and its target into a local target by applying it to
	/// the sprite's local position. It faces the sprite along the move with the 8-step direction
	/// and runs it there over 2 seconds. The MoveEntity stays in moveList until arrival or Clear.
	/// </summary>
	private void SetArmyMove(SimpleAnimation animation, Vector3 position)
	{
		Vector3 fromPos, targetPos;
		float moveTime = 2;
		
		position = animation.ATransform.position - position;
		position.y = 0;
		
		fromPos = animation.ATransform.localPosition;
		
		targetPos = fromPos - position.normalized * position.magnitude;
		
		//方向
		bool isNegtive = false;
		int direction = GameUtils.GetDirection(fromPos, targetPos, 8, true);
		
		if(direction < 0){
			
			direction = -direction;
			isNegtive = true;
			
		}
		
		animation.Play(ActionType.Run, direction, isNegtive);
		
		//移动
		MoveEntity moveEntity = MoveManager.instance.Create();
		moveEntity.SetData(animation.ATransform, fromPos, targetPos, moveTime, ArmyMoveCallBack, animation);
		MoveManager.instance.Add(moveEntity);
		
		moveList.Add(moveEntity);
	}
	
	/// <summary>
	/// On arrival the move is dropped from moveList and the sprite plays Run_Reverse facing
	/// startPos. The first arrival starts sound 85; SoundCallBack replays it and keeps the newest
	/// handle in soundData for Clear to stop.
	/// </summary>
	private void ArmyMoveCallBack(MoveEntity move, object data)
	{
		moveList.Remove(move);
		
		SimpleAnimation animation = (SimpleAnimation)data;
		
		if(animation != null){
			
			//方向
			{
				bool isNegtive = false;
				int direction = GameUtils.GetDirection(animation.ATransform.position, startPos, 8, true);
				
				if(direction < 0){
					
					direction = -direction;
					isNegtive = true;
					
				}
				
				animation.Play(ActionType.Run_Reverse, direction, isNegtive);
			}
			
		}

		if(soundData == null){

			soundData = SoundManager.instance.Play(85, SoundCallBack);

		}
	}

	private void SoundCallBack()
	{
		soundData = SoundManager.instance.Play(85, SoundCallBack);
	}

	private static Stack<MapArmyAttack> pools = new Stack<MapArmyAttack>();

}
