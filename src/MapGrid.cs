/*
 * Represents one hex map tile as a Unity component. Create instantiates a prefab from Resources by
 * type name and attaches this component. SetData places the tile at its hex's world position,
 * builds the per-type helpers (monster or siege weapon), effects, a pooled UI name label, the
 * resource owner badge and scale, and subscribes to message 1004. Each LateUpdate projects the
 * tile position into UI space so the active label and alliance HP bar follow it, and hides them
 * while MapOperateView is open on this tile. Clear returns pooled pieces and deactivates the
 * object so a later SetData can refill it; Dispose clears and then destroys it.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapGrid : MonoBehaviour, IMessage
{
	/// <summary>
	/// These offsets are added to the tile's world position before World2UIPosition, so each label
	/// sits slightly toward negative z of the tile centre; the siege, door and pick labels also
	/// shift on x, and the HP bar sits nearest the centre.
	/// </summary>
	private static Vector3 nameOffset	= new Vector3(0, 0, -0.49f);
	private static Vector3 resOffset	= new Vector3(0, 0, -0.49f);
	private static Vector3 siegeOffset	= new Vector3(-0.1f, 0, -0.49f);
	private static Vector3 doorOffset	= new Vector3(-0.1f, 0, -0.49f);
	private static Vector3 pickOffset	= new Vector3(-0.1f, 0, -0.35f);
	private static Vector3 hpOffset		= new Vector3(0, 0, -0.2f);

	/// <summary>
	/// Resources path this grid was instantiated from, assigned by Create.
	/// </summary>
	public string type;
	/// <summary>
	/// Null between Clear and SetData; Update and LateUpdate return early on null, which keeps an
	/// idle pooled grid inert.
	/// </summary>
	public MapData mapData;
	
	private Transform mTransform;
	private GameObject mGameObject;
	
	/// <summary>
	/// Set by SetData; the building and the owner badge are turned to face along its forward
	/// vector.
	/// </summary>
	private Transform cameraTf;
	
	private Transform buildTf;
	
	//城name
	private GameObject castleNameObj;
	/// <summary>
	/// Shared by User castles and Alliance buildings, since both take a "MapCastleName" label from
	/// the pool.
	/// </summary>
	private Transform castleNameTf;
	
	//联盟建筑
	private GameObject siegeNameObj;
	private Transform siegeNameTf;
	
	//传送门name
	private GameObject doorNameObj;
	private Transform doorNameTf;
	
	private GameObject pickNameObj;
	private Transform pickNameTf;
	
	//资源name
	private GameObject resNameObj;
	private Transform resNameTf;
	private Transform resOwnerTf;
	private SpriteRenderer resOwnerSp;
	
	//联盟血量
	private GameObject allianceHpObj;
	private Transform allianceHpTf;
	
	//攻城器械
	private MapSiegeWeaponClient mapSiegeWeapon;
	
	private MapMonsterClient mapMonster;

	//特效
	private MapGridEffect mapGridEffect;
	/// <summary>
	/// flagId caches the last flag applied so SetFlag reloads textures only when it changes; Clear
	/// resets it to 0 to force a reload.
	/// </summary>
	FlagWave flagWave;
	int flagId;
	
	//首都排名
	ParticleEntity effEntity;
	UISprite ranking;


	/// <summary>
	/// Runs once per component, so the MapGridEffect built here is reused across every Clear and
	/// SetData cycle of this grid.
	/// </summary>
	void Awake()
	{
		mTransform = transform;
		mGameObject = gameObject;
		buildTf = mTransform.Find("Building");
		resOwnerTf = mTransform.Find("Owner");
		// The Owner child is optional; resOwnerSp stays null without it, which is why Clear and
		// LateUpdate test it before use.
		if(resOwnerTf != null)
		{
			resOwnerSp = resOwnerTf.Find("Sprite").GetComponent<SpriteRenderer>();
		}
		mapGridEffect = new MapGridEffect(mTransform);
	}
	
	void Update()
	{
		if(mapData == null)
			return;
		
		if(mapData.type == eMapType.SiegeWeapon
		   && mapSiegeWeapon != null)
		{
			mapSiegeWeapon.Upadate();
		}
	}
	
	void LateUpdate()
	{
		if(mapData == null)
		{
			return;
		}

		// isView is false only when this tile's coordinates are the operate position and
		// MapOperateView is shown at the same time.
		bool isView = !(DatabaseManager.MapDatabase.IsOperatePos(mapData.posX, mapData.posY) && UIManager.Instance.IsShowView("MapOperateView"));
		
		//name
		if(castleNameTf != null)
		{
			// Positions are refreshed only while visible, so a hidden label keeps its last
			// position.
			if(isView)
				castleNameTf.position = GameUtils.World2UIPosition(mTransform.position + nameOffset);
			// Because this is an else-if chain, only the first non-null name label is tracked;
			// SetName creates one name label per data type.
			castleNameObj.SetActive(isView);
		}
		else if(resNameTf != null)
		{
			if(isView)
				resNameTf.position = GameUtils.World2UIPosition(mTransform.position + resOffset);
			resNameObj.SetActive(isView);
		}
		else if(siegeNameTf != null)
		{
			if(isView)
				siegeNameTf.position = GameUtils.World2UIPosition(mTransform.position + siegeOffset);
			siegeNameObj.SetActive(isView);
		}
		else if(doorNameTf != null)
		{
			if(isView)
				doorNameTf.position = GameUtils.World2UIPosition(mTransform.position + doorOffset);
			doorNameObj.SetActive(isView);
		}
		else if(pickNameObj != null)
		{
			if(isView)
				pickNameTf.position = GameUtils.World2UIPosition(mTransform.position + pickOffset);
			pickNameObj.SetActive(isView);
		}
		
		// The HP bar is handled outside the chain, so it moves alongside the castle label used by
		// Alliance buildings.
		if(allianceHpTf != null)
		{
			if(isView)
				allianceHpTf.position = GameUtils.World2UIPosition(mTransform.position + hpOffset);
			allianceHpObj.SetActive(isView);
		}

		if(mapData.type == eMapType.Resource)
		{
			// SetResOwner sets a sprite only when uid > 0, so clearing it here each frame removes
			// a stale owner badge once ownership drops to 0 or below.
			if(mapData.mapRes.uid <= 0)
			{
				if(resOwnerSp != null)
					resOwnerSp.sprite = null;
			}
		}
		else if( mapData.type == eMapType.Monster )
		{
			if( mapMonster != null )
				mapMonster.Update();
		}
	}
	
	/// <summary>
	/// 创建地块
	/// </summary>
	public static MapGrid Create(string type)
	{
		if(Resources.Load(type) == null)
		{
			Debuger.LogError(" -----------" + type);
		}

		GameObject obj = (GameObject)GameObject.Instantiate(Resources.Load(type), Vector3.zero, Quaternion.identity);
		MapGrid grid = obj.AddComponent<MapGrid>();
		grid.type = type;
		return grid;
	}
	
	/// <summary>
	/// Every received command, whatever cmd and data hold, only reapplies SetScale; the
	/// subscription made in SetData is for 1004.
	/// </summary>
	public void RecvMsg(int cmd, params object[] data)
	{
		SetScale();
	}
	
	/// <summary>
	/// May run repeatedly on the same grid; helpers and labels are guarded by null checks so later
	/// calls reuse them. The order is position, type helpers, building facing, activation, then
	/// effects, name, owner badge, scale and message subscription.
	/// </summary>
	public void SetData(MapData mapData, Transform parent, Transform cameraTf)
	{
		this.mapData = mapData;
		this.cameraTf = cameraTf;
		
		mTransform.parent = parent;
		
		Vector3 pos = new Vector3();
		pos.y = 0;
		// Converts hex column and row into world x and z; y stays 0.
		HexUtils.GridToWorld(mapData.posX, mapData.posY, out pos.x, out pos.z);
		// For monsters, the position is set only when MapMonsterClient is first created; later
		// calls just pass pos to its SetData.
		if(mapData.type != eMapType.Monster)
		{
			mTransform.position = pos;
		}
		
		if(mapData.type == eMapType.Monster)
		{
			if(mapMonster == null)
			{
				mapMonster = new MapMonsterClient(mTransform);
				mTransform.position = pos;
			}
			mapMonster.SetData(pos, mapData);
		}
		
		if(mapData.type == eMapType.SiegeWeapon)
		{
			if(mapSiegeWeapon == null)
			{
				// Like the monster case, the transform is placed only on first creation, and later
				// positions are passed through MapSiegeWeaponClient.SetData.
				mapSiegeWeapon = new MapSiegeWeaponClient(mTransform);
				mTransform.position = pos;
			}
			mapSiegeWeapon.SetData(pos, mapData, cameraTf);
		}
		else if(mapData.type == eMapType.Resource)
		{
			// 如果是新手引导 镶边
			if(GuideManager.instance.Id == 42)
			{
				// The frame is added only while the guide step Id equals 42 and this tile is the
				// guide's resource tile.
				if(GuideManager.instance.IsGuideMapRes(mapData.posX, mapData.posY))
				{
					GuideManager.instance.MapResFrame(mTransform);
				}
			}
		}
		else if(mapData.type == eMapType.DragonNest)
		{
			// DragonNest tiles are rotated 150 degrees about y.
			mTransform.localEulerAngles = new Vector3(0, 150, 0);
		}
		if(buildTf != null)
		{
			// Points the optional Building child along the camera's forward vector.
			buildTf.forward = cameraTf.forward;
		}
		mGameObject.SetActive(true);
		
		
		//创建特效
		SetEffect();
		
		//名字
		SetName();
		
		//资源所有者
		SetResOwner();
		
		//缩放
		SetScale();

		Message.instance.Add(1004, this);
	}


	/// <summary>
	/// Pool keys passed to AddToPool here must match the keys used with GetAtPool in SetName, or
	/// labels return to the wrong pool.
	/// </summary>
	public void Clear()
	{

		// The ranking sprite is hidden only together with the crown effect; SetName re-enables it
		// for a ranked castle.
		if (effEntity != null) {
			ParticleManager.instance.Remove (effEntity);
			effEntity = null;
			if(ranking != null)
				ranking.enabled = false;
		}
		Message.instance.Remove(1004, this);
		
		mapData = null;
		cameraTf = null;
		
		//城name
		castleNameObj = null;
		if(castleNameTf != null)
		{
			UIManager.Instance.RemoveChild(castleNameTf);
			PoolManager.Instance.AddToPool("MapCastleName", castleNameTf.gameObject);
			castleNameTf = null;
		}
		
		//资源name
		resNameObj = null;
		if(resNameTf != null)
		{
			UIManager.Instance.RemoveChild(resNameTf);
			PoolManager.Instance.AddToPool("MapResourceName", resNameTf.gameObject);
			resNameTf = null;
		}
		
		//联盟建筑name
		siegeNameObj = null;
		if(siegeNameTf != null)
		{
			UIManager.Instance.RemoveChild(siegeNameTf);
			PoolManager.Instance.AddToPool("MapSiegeName", siegeNameTf.gameObject);
			siegeNameTf = null;
		}
		
		//传送门name
		doorNameObj = null;
		if(doorNameTf != null)
		{
			UIManager.Instance.RemoveChild(doorNameTf);
			PoolManager.Instance.AddToPool("MapDoorName", doorNameTf.gameObject);
			doorNameTf = null;
		}
		
		pickNameObj = null;
		if(pickNameTf != null)
		{
			UIManager.Instance.RemoveChild(pickNameTf);
			PoolManager.Instance.AddToPool("MapPickResourceName", pickNameTf.gameObject);
			pickNameTf = null;
		}
		
		if(resOwnerSp != null)
		{
			resOwnerSp.sprite = null;
		}
		
		if(mapMonster != null)
		{
			mapMonster.Clear();
			mapMonster = null;
		}
		
		if(mapSiegeWeapon != null)
		{
			mapSiegeWeapon.Dispose();
			mapSiegeWeapon = null;
		}
		
		// The HP bar returns to the pool under its object name, which SetName set to the prefab
		// path.
		RemoveAllianceHp();
		
		if(mapGridEffect != null)
		{
			mapGridEffect.Clear();
		}
		
		if(flagWave != null)
		{
			flagWave = null;
		}
		flagId = 0;
		
		if(mGameObject != null)
		{
			// SetData reactivates the object, so a cleared grid stays hidden until reused.
			mGameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Final teardown: Clear releases pooled parts first, then cached references are dropped and
	/// the GameObject is destroyed at once, so the grid cannot be reused.
	/// </summary>
	public void Dispose()
	{
		Clear();
		buildTf = null;
		resOwnerTf = null;
		resOwnerSp = null;
		if(mapMonster != null)
		{
			mapMonster.Dispose();
			mapMonster = null;
		}
		if(mapSiegeWeapon != null)
		{
			mapSiegeWeapon.Dispose();
			mapSiegeWeapon = null;
		}
		if(mapGridEffect != null)
		{
			mapGridEffect.Dispose();
			mapGridEffect = null;
		}

		mTransform = null;
		if(mGameObject != null)
		{
			MapGrid.DestroyImmediate(mGameObject);
			mGameObject = null;
		}
	}

	/// <summary>
	/// User tiles show fire when burning equals 1, the white flag, free war when isCanAtt is false
	/// and reverse spy when isCanSpy is false; Resource tiles use isProtect and isAntispy. Other
	/// types make no effect calls.
	/// </summary>
	void SetEffect()
	{
		if(mapData.type == eMapType.User)
		{
			mapGridEffect.CheckFire(mapData.mapUser.burning == 1);
			mapGridEffect.CheckWhiteFlag(mapData.mapUser.isFlag);
			mapGridEffect.CheckFreeWar(!mapData.mapUser.isCanAtt, mapData.type);
			mapGridEffect.CheckReverseSpy(!mapData.mapUser.isCanSpy, mapData.type);
		}
		else if(mapData.type == eMapType.Resource)
		{
			mapGridEffect.CheckFreeWar(mapData.mapRes.isProtect, mapData.type);
			mapGridEffect.CheckReverseSpy(mapData.mapRes.isAntispy, mapData.type);
		}
	}
	
	/// <summary>
	/// Takes a pooled label for the data type on first need, adds it to the Scene UI layer and
	/// fills text and colour. Castle, siege and door labels start inactive until LateUpdate shows
	/// them; resource and pick labels are positioned at once and get their text only when created.
	/// </summary>
	void SetName()
	{
		if(mapData.type == eMapType.User)
		{
			if(castleNameTf == null)
			{
				castleNameObj = PoolManager.Instance.GetAtPool("View", "MapCastleName");
				castleNameObj.SetActive(false);
				castleNameTf = castleNameObj.transform;
				UIManager.Instance.AddChild(castleNameTf, UILayer.Scene);
			}
			
			// 主城等级
			UISprite levelBg = castleNameTf.Find("Level").GetComponent<UISprite>();
			UILabel levelLabel = castleNameTf.Find("Level/Label").GetComponent<UILabel>();
			levelLabel.text = mapData.mapUser.tlevel.ToString();
			UILabel nameLabel = castleNameTf.Find("Label").GetComponent<UILabel>();
			ranking = castleNameTf.Find ("Ranking").GetComponent<UISprite>();


			MapUserData d = mapData.mapUser;
			// Ranking 0 hides the sprite; 1 to 3 choose the king, queen or prime sprite; any other
			// non-zero value leaves it enabled with whatever spriteName it already had.
			if(d.ranking == 0){
				ranking.enabled = false;
			}else{
				ranking.enabled = true;
				switch (d.ranking) {
				case 1:
					ranking.spriteName = "ico_king";
					break;
				case 2:
					ranking.spriteName = "ico_queen";
					break;
				case 3:
					ranking.spriteName = "ico_prime";
					break;

				}
				// Created once under the ranking sprite, 4 units up locally, and kept until Clear
				// removes it.
				if(effEntity == null){
					effEntity = ParticleManager.instance.Add("Prefabs/Effect","Effect_Wangguan",-1,ranking.transform,false,true);
					effEntity.transform.localScale = Vector3.one;
					effEntity.transform.localPosition = new Vector3(0f,4f,0f); 
				}
			}

			//判断归属是否为自己
			Player player = DatabaseManager.PlayerDatabase.Player;
			// Colour and level background follow ownership: the player's own castle, then a castle
			// in the player's alliance, then any other castle. For example, gname "AB" and
			// nickname "cd" with a matching alliance id give "(AB) cd" on LV_league.
			if(d.uid == player.uid)
			{
				levelBg.spriteName = "LV_my";
				nameLabel.text = LanguageManager.Instance.GetLanguage("MapMyCastle");
				nameLabel.color = ColorWordData.mapMy;
			}
			else if(!string.IsNullOrEmpty(d.gid))	//有无联盟
			{
				nameLabel.text = "(" + d.gname + ") " + d.nickname;
				if(d.gid == player.allianceId)
				{
					levelBg.spriteName = "LV_league";
					nameLabel.color = ColorWordData.mapAlliancePlayer;
				}
				else
				{
					levelBg.spriteName = "LV_other";
					nameLabel.color = ColorWordData.mapPlayer;
				}
			}
			else
			{
				levelBg.spriteName = "LV_other";
				nameLabel.text = d.nickname;
				nameLabel.color = ColorWordData.mapPlayer;
			}
		}
		else if(mapData.type == eMapType.Resource)
		{
			if(resNameTf == null)
			{
				resNameObj = PoolManager.Instance.GetAtPool("View", "MapResourceName");
				UILabel nameLabel = resNameObj.transform.Find("Name").GetComponent<UILabel>();
				nameLabel.text = mapData.mapRes.resName;
				resNameTf = resNameObj.transform;
				UIManager.Instance.AddChild(resNameTf, UILayer.Scene);
				resNameTf.position = GameUtils.World2UIPosition(mTransform.position + resOffset);
				
				// The level label is optional in the resource prefab.
				if(resNameTf.Find("BG/Label") != null)
				{
					UILabel levelLabel = resNameTf.Find("BG/Label").GetComponent<UILabel>();
					levelLabel.text = mapData.mapRes.config.level.ToString();
				}
			}
		}
		else if(mapData.type == eMapType.SiegeWeapon)
		{
			if(siegeNameObj == null)
			{
				siegeNameObj = PoolManager.Instance.GetAtPool("View", "MapSiegeName");
				siegeNameObj.SetActive(false);
				siegeNameTf = siegeNameObj.transform;

				UIManager.Instance.AddChild(siegeNameTf, UILayer.Scene);
			}
			
			UILabel nameLabel = siegeNameTf.Find("Label").GetComponent<UILabel>();
			MapSiegeWeaponData d = mapData.mapSiegeWeaponData;
			Player player = DatabaseManager.PlayerDatabase.Player;
			if(d.playerInfo.uid == player.uid)
			{
				nameLabel.text = LanguageManager.Instance.GetLanguage("MyCommonSiege");
				nameLabel.color = ColorWordData.mapMy;
			}
			else if(!string.IsNullOrEmpty(d.allianceId))
			{
				// A non-zero short server id adds a "(#id)" prefix. For example, id 12, alliance
				// "AB" and nick "cd" give "(#12)(AB) cd", or "(#12)cd" without an alliance.
				if(d.show_shortServerId != 0)
				{
					nameLabel.text = "(#" + d.show_shortServerId + ")(" + d.allianceName + ") " + d.nickName;
				}
				else
				{
					nameLabel.text = "(" + d.allianceName + ") " + d.nickName;
				}

				if(d.allianceId == player.allianceId)
				{
					nameLabel.color = ColorWordData.mapAlliancePlayer;
				}
				else
				{
					nameLabel.color = ColorWordData.mapPlayer;
				}
			}
			else
			{
				if(d.show_shortServerId != 0)
				{
					nameLabel.text = "(#" + d.show_shortServerId + ")" + d.nickName;
				}
				else
				{
					nameLabel.text = d.nickName;
				}
				nameLabel.color = ColorWordData.mapPlayer;
			}
		}
		else if(mapData.type == eMapType.TransferDoor)
		{
			if(doorNameObj == null)
			{
				doorNameObj = PoolManager.Instance.GetAtPool("View", "MapDoorName");
				doorNameObj.SetActive(false);
				doorNameTf = doorNameObj.transform;
				UIManager.Instance.AddChild(doorNameTf, UILayer.Scene);
			}
			
			// Uses the same ownership and server-prefix rules as siege weapons, with d.name as the
			// shown name.
			UILabel nameLabel = doorNameTf.Find("Label").GetComponent<UILabel>();
			MapCrossDoorData d = mapData.mapCrossDoorData;
			Player player = DatabaseManager.PlayerDatabase.Player;
			if(d.uid == player.uid)
			{
				nameLabel.text = LanguageManager.Instance.GetLanguage("MyTransDoor");
				nameLabel.color = ColorWordData.mapMy;
			}
			else if(!string.IsNullOrEmpty(d.allianceId))
			{
				if(d.show_shortServerId != 0)
				{
					nameLabel.text = "(#" + d.show_shortServerId + ")(" + d.allianceName + ") " + d.name;
				}
				else
				{
					nameLabel.text = "(" + d.allianceName + ") " + d.name;
				}
				if(d.allianceId == player.allianceId)
				{
					nameLabel.color = ColorWordData.mapAlliancePlayer;
				}
				else
				{
					nameLabel.color = ColorWordData.mapPlayer;
				}
			}
			else
			{
				if(d.show_shortServerId != 0)
				{
					nameLabel.text = "(#" + d.show_shortServerId + ")" + d.name;
				}
				else
				{
					nameLabel.text = d.name;
				}
				nameLabel.color = ColorWordData.mapPlayer;
			}
		}
		else if(mapData.type == eMapType.PickResource)
		{
			if(pickNameTf == null)
			{
				pickNameObj = PoolManager.Instance.GetAtPool("View", "MapPickResourceName");
				UILabel nameLabel = pickNameObj.transform.Find("Name").GetComponent<UILabel>();
				nameLabel.text = LanguageManager.Instance.GetLanguage("ResourcePage");
				pickNameTf = pickNameObj.transform;
				UIManager.Instance.AddChild(pickNameTf, UILayer.Scene);
				pickNameTf.position = GameUtils.World2UIPosition(mTransform.position + pickOffset);
			}
		}
		else if(mapData.type == eMapType.Alliance)
		{
			if(castleNameTf == null)
			{
				castleNameObj = PoolManager.Instance.GetAtPool("View", "MapCastleName");
				castleNameObj.SetActive(false);
				castleNameTf = castleNameObj.transform;
				UIManager.Instance.AddChild(castleNameTf, UILayer.Scene);
			}
			// Alliance buildings reuse the castle label, so the ranking sprite left from a
			// previous User tile is forced off.
			this.ranking = castleNameTf.Find("Ranking").GetComponent<UISprite>();
			this.ranking.enabled = false;
			
			MapAllianceData d = mapData.mapAlliance;
			
			// 主城类型
			UISprite levelBg = castleNameTf.Find("Level").GetComponent<UISprite>();
			UILabel levelLabel = castleNameTf.Find("Level/Label").GetComponent<UILabel>();
			levelLabel.text = d.realityLevel.ToString();
			UILabel nameLabel = castleNameTf.Find("Label").GetComponent<UILabel>();
			
			string buildName = LanguageManager.Instance.GetLanguage(d.config.name.ToString());
			// The building name is localised from its config name key and inserted with the
			// alliance name into the MapAllianceBuildName format.
			nameLabel.text = string.Format(LanguageManager.Instance.GetLanguage("MapAllianceBuildName"), d.allianceName, buildName);
			Player player = DatabaseManager.PlayerDatabase.Player;
			nameLabel.color = d.allianceId.Equals(player.allianceId)? ColorWordData.mapAlliancePlayer : ColorWordData.mapPlayer;
			
			int hp = DatabaseManager.AllianceBuildDatabase.GetCurrentHp(d);
			// The HP bar appears only when the building is damaged; at full HP any existing bar
			// goes back to the pool.
			if(hp < d.maxHp)
			{
				string path = "MapAllianceBuildHp";
				int maxWidth = 100;
				if(d.type == eAlliBuildType.AllianceBase)
				{
					maxWidth = 150;
					path = "MapAllianceBaseHp";
				}
				
				if(allianceHpTf == null)
				{
					allianceHpObj = PoolManager.Instance.GetAtPool("View", path);
					// Naming the object after its prefab path lets RemoveAllianceHp return it
					// under the matching pool key.
					allianceHpObj.name = path;
					allianceHpObj.SetActive(false);
					allianceHpTf = allianceHpObj.transform;
					UIManager.Instance.AddChild(allianceHpTf, UILayer.Scene);
				}
				UISprite hpBG = allianceHpTf.Find("Hp").GetComponent<UISprite>();
				// Width scales with remaining HP. For example, hp 300 of maxHp 400 with maxWidth
				// 100 gives 75.
				hpBG.width = (int)((float)hp / d.maxHp * maxWidth);
				UILabel hpLabel = allianceHpTf.Find("Num").GetComponent<UILabel>();
				// The ceiling is capped at 99 so a damaged building never reads 100%. For example,
				// 399 of 400 is 99.75, which rounds up to 100 and is shown as 99.
				int ratio = Mathf.CeilToInt((float)hp / d.maxHp * 100);
				hpLabel.text = string.Format("{0}%", ratio <= 99? ratio : 99);
			}
			else
			{
				RemoveAllianceHp();
			}
			
			SetFlag(d);
		}
	}
	
	void RemoveAllianceHp()
	{
		allianceHpObj = null;
		if(allianceHpTf != null)
		{
			UIManager.Instance.RemoveChild(allianceHpTf);
			PoolManager.Instance.AddToPool(allianceHpTf.name, allianceHpTf.gameObject);
			allianceHpTf = null;
		}
	}
	
	/// <summary>
	/// Only Flag-type buildings change textures, and the last two digits of the flag id choose the
	/// texture pair. For example, flag 1207 gives "07", then 7, which loads Tex_AllianceFlagBg7 and
	/// Tex_AllianceFlag7. A one-digit id updates flagId but loads nothing.
	/// </summary>
	void SetFlag(MapAllianceData mapAlliance)
	{
		if(mapAlliance.type == eAlliBuildType.Flag)
		{
			if(flagWave == null)
			{
				flagWave = mTransform.Find("Flag").GetComponent<FlagWave>();
			}
			if(flagId != mapAlliance.flag)
			{
				flagId = mapAlliance.flag;
				string flag = flagId.ToString();
				if(flag.Length >= 2)
				{
					flag = flag.Substring(flag.Length - 2);
					
					flagWave.SetFlag(Resources.Load<Texture2D>("Texture/Tex_AllianceFlagBg" + int.Parse(flag)),
					                 Resources.Load<Texture2D>("Texture/Tex_AllianceFlag" + int.Parse(flag)));
				}
			}
		}
	}
	
	/// <summary>
	/// The owner badge appears only for owned resources: Tex_my for the player, Tex_mengyou for a
	/// non-empty gid equal to the player's alliance, otherwise Tex_diren.
	/// </summary>
	void SetResOwner()
	{
		if(mapData.type == eMapType.Resource)
		{
			MapResData resData = mapData.mapRes;
			if(resData.uid > 0)
			{
				string textureName;
				Player player = DatabaseManager.PlayerDatabase.Player;
				if(player.uid == resData.uid)
				{
					textureName = "Tex_my";
				}
				else if(!string.IsNullOrEmpty(resData.gid) && resData.gid == player.allianceId)
				{
					textureName = "Tex_mengyou";
				}
				else
				{
					textureName = "Tex_diren";
				}
				
				SpriteData spriteData = ResourceManager.instance.GetSpriteData("MapRes" , textureName);
				resOwnerSp.sprite = spriteData.sprite;
				resOwnerSp.sortingOrder = 1;
				Vector2 next = new Vector2();
				// Scales the sprite data's ox and oy by 0.01 and subtracts half of sw and sh at
				// that scale. For example, ox 40 and sw 60 give 0.4 - 0.3 = 0.1.
				next.x = spriteData.ox * 0.01f - spriteData.sw * 0.005f;
				next.y = spriteData.oy * 0.01f - spriteData.sh * 0.005f;
				resOwnerSp.transform.localPosition = next;
				resOwnerTf.forward = cameraTf.forward;
			}
		}
	}

	/// <summary>
	/// Only the resource label, the castle label and the monster helper are rescaled; siege, door
	/// and pick labels keep their scale.
	/// </summary>
	void SetScale()
	{
		if(resNameTf != null)
		{
			float s = GameMain.instance.SceneCtl.GetScale();
			resNameTf.localScale = Vector3.one * s;
		}
		
		if(mapMonster != null)
		{
			mapMonster.SetSclace();
		}
		
		if(castleNameTf != null)
		{
			float s = GameMain.instance.SceneCtl.GetScale();
			castleNameTf.localScale = Vector3.one * s;
		}
	}
}
