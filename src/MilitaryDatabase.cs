/*
 * Keeps the client's table of ongoing military situations, one map for both battles and contested
 * alliance buildings, and derives alert counts from it. WarSituation replaces the table, while
 * WarSituationPush merges battle and building lists into it. Entries are added, reset in place or
 * removed based on remaining time, type and building HP. After each merge, message 9003 is sent
 * and SetMiliTrackPoint recounts the track points and the alliance mass and reinforce fields. The
 * query helpers read the same dictionary.
 */
using System;
using System.Collections.Generic;
using Dragon;

public class MilitaryDatabase
{
	/// <summary>
	/// Keyed by GameUtils.GetHashCode of each situation's gfbID, so battle and building entries
	/// share one keyspace.
	/// </summary>
	public Dictionary<string, MilitaryData> MilitaryDic;
	/// <summary>
	/// Recomputed only by SetAllianceMiliTrackNum, which runs only while the player has an
	/// alliance; otherwise the last values stay.
	/// </summary>
	public int Alliance_MassNum;
	public int Alliance_Reinforce;
	/// <summary>
	/// True when SetMiliTrackPoint found at least one entry aimed at the player or at a defended
	/// alliance building.
	/// </summary>
	public bool IsUnderAttack { get; private set; }

	public int Massing_EndTime;

	public MilitaryDatabase()
	{
		MilitaryDic = new Dictionary<string, MilitaryData>();
	}
	/// <summary>
	/// Only sends the request; the table changes when the response reaches WarSituation or
	/// WarSituationPush.
	/// </summary>
	public void RefrshMilitary()
	{
		Client.Instance.ClientSender.SendWarSituation();
	}

	/// <summary>
	/// Clearing first drops every entry missing from the response; the lists are then merged with
	/// alerts enabled.
	/// </summary>
	public void WarSituation(List<WarSituationInfo> warSituations, List<BuildSituationInfo> buildSituations)
	{
		MilitaryDic.Clear();
		WarSituationPush(warSituations, buildSituations, true);
	}

	/// <summary>
	/// isPush gates only the alert checks; the merges, message 9003 and the recount run either way,
	/// even when both lists are null or empty.
	/// </summary>
	public void WarSituationPush(List<WarSituationInfo> warSituations, List<BuildSituationInfo> buildSituations,bool isPush = true)
	{
		bool isHave = false;
		if (warSituations != null && warSituations.Count > 0)
		{
			UpdateMilitary(warSituations);
			isHave = true;
			if (isPush)
			{
				CheckUpAllianceDefencer(warSituations);
				CheckUnderAttack(warSituations);
			}
		}
		if (buildSituations !=  null && buildSituations.Count > 0)
		{
			UpdataMilitary(buildSituations);
			isHave = true;
			if (isPush)
			{
				CheckUpAlliBuildMilitary(buildSituations);
			}
		}
		// Sent unconditionally, including when neither list had entries.
		Message.instance.Send(9003);
		SetMiliTrackPoint();
	}

			/// <summary>
			/// A building is tracked only while its HP is above zero and either below the
			/// configured maximum or iIsHave is -1. Example: with a maximum of 1000, HP 400 adds or
			/// resets the entry. HP 1000 with iIsHave 0 removes an existing entry and skips a new
			/// one. HP 0 removes.
			/// </summary>
			private void UpdataMilitary(List<BuildSituationInfo> buildSituations)
		{
			int count = buildSituations.Count;
			BuildSituationInfo buildSituation;
			AllianceBuildDatabase database = DatabaseManager.AllianceBuildDatabase;
			string key;
			int hp_now;
			int hp_max;
			for (int i = 0; i < count; i++)
			{
				buildSituation = buildSituations[i];
				key = GameUtils.GetHashCode(buildSituation.gfbID);
				hp_now = buildSituation.iHpNow;
				// The maximum depends on both build ID and status, so the same HP can count as
				// damaged under one status and full under another.
				hp_max = database.GetMaxHp(buildSituation.iBuildID, buildSituation.iBuildStatus);
				if (!MilitaryDic.ContainsKey(key))
				{
					if (hp_now > 0)
					{
						if (hp_now < hp_max || buildSituation.iIsHave == -1)
						{
							MilitaryDic.Add(key, new MilitaryData(key, buildSituation));
						}
					}
				}
				else
				{
					if (hp_now > 0)
					{
						if (hp_now < hp_max || buildSituation.iIsHave == -1)
						{
							MilitaryDic[key].ResetData(buildSituation);
						}
						else
						{
							// RemoveMilitary recounts and notifies on each call, so several
							// removals in one batch each trigger a recount.
							RemoveMilitary(key);
						}
					}
					else
					{
						RemoveMilitary(key);
					}
				}

			}
		}

	/// <summary>
	/// A new battle is added when last is above zero and both sides carry data, or whenever type is
	/// 1. An existing one is reset while last is above zero, or for type 1 while last is zero or
	/// more. Otherwise it is removed and 5002 is sent. Example: an existing type 2 entry with last
	/// 0 is removed, a type 1 entry with last 0 is reset.
	/// </summary>
	private void UpdateMilitary(List<WarSituationInfo> warSituations)
	{
		int count = warSituations.Count;
		WarSituationInfo warSituation;
			MilitaryData data;
			
			for (int i = 0; i < count; i++)
			{

				warSituation = warSituations[i];
				string key = GameUtils.GetHashCode(warSituation.gfbID);
				if (!MilitaryDic.TryGetValue(key, out data))
				{
				if (warSituation.last > 0)
					{
						// && binds tighter than ||: rejected when the attacker side has neither
						// players nor a monster, or the defender side has no players, building or
						// dragon.
						if (warSituation.attacker.Count <= 0 && warSituation.atkmonster == null || (warSituation.defencer.Count <= 0 && warSituation.warBuild == null && warSituation.dragon == null))
						{
							// The message is chosen by attacker count alone, so when both sides
							// are empty the attacker message is logged.
							Debuger.Log(warSituation.attacker.Count <= 0 ? "军情攻击方没有玩家数据" : "军情防守方没有玩家数据");
						}
						else
						{
							data = new MilitaryData(key, warSituation);
							// MilitaryData's constructor decides type; entries resolving to
							// Unknown are not stored.
							if (data.type != eMilitaryType.Unknown)
							{
								MilitaryDic.Add(key, data);
							}
						}
					}
					else if (warSituation.type == 1)
					{
						// Type 1 skips the side-data check that the branch above applies.
						data = new MilitaryData(key, warSituation);
						if (data.type != eMilitaryType.Unknown)
							MilitaryDic.Add(key, data);
					}
				}
				else
				{
					if (warSituation.type != 1 && warSituation.last > 0)
					{
						data.ResetData(warSituation);
					}
					else if(warSituation.type == 1 &&warSituation.last >= 0)
					{
						data.ResetData(warSituation);
					}else
					{
						RemoveMilitary(key);
						// Carries the raw gfbID, whereas RemoveMilitary's own 9003 carries the
						// hashed key.
						Message.instance.Send(5002,warSituation.gfbID);
					}
				}
			}
	}


	//判断是否包含自己联盟防御者
	private void CheckUpAllianceDefencer(List<WarSituationInfo> warSituations)
	{
		string allianceId = DatabaseManager.PlayerDatabase.Player.allianceId;
		if (string.IsNullOrEmpty(allianceId))
			return;
		int count = warSituations.Count;
		WarSituationInfo warSituation;
		for (int i = 0; i < count; i++)
		{
			warSituation = warSituations[i];
			// Only the first defender's gid is compared, and 3003 is sent at most once per batch.
			if (warSituation.attacker.Count <= 0 || warSituation.defencer.Count <= 0)
				continue;
			if (warSituation.defencer != null && warSituation.defencer.Count > 0 && GameUtils.BytesToString(warSituation.defencer[0].gid) == allianceId)
			{
				Message.instance.Send(3003);
				break;
			}
		}
	}

	//判断是否被攻击
	private void CheckUnderAttack(List<WarSituationInfo> warSituations)
	{
		int count = warSituations.Count;
		WarSituationInfo warSituation;
		for (int i = 0; i < count; i++)
		{
			warSituation = warSituations[i];
			// Only the first defender is matched against the local uid; the sound plays at most
			// once per batch.
			if (warSituation.defencer != null && warSituation.defencer.Count > 0 && warSituation.defencer[0].uid == DatabaseManager.PlayerDatabase.Player.uid)
			{
				SoundManager.instance.Play(39);
				break;
			}
		}
	}
	/// <summary>
	/// Sends 9051 once per building situation that has any attacker, with no de-duplication across
	/// the batch.
	/// </summary>
	private void CheckUpAlliBuildMilitary(List<BuildSituationInfo> buildSituations)
	{
		int count = buildSituations.Count;
		BuildSituationInfo buildSituation;
		for (int i = 0; i < count; i++)
		{
			buildSituation = buildSituations[i];
			if (buildSituation.attacker.Count <= 0)
			{
				continue;
			}
			Message.instance.Send(9051,buildSituation.sBuildKey);
		}
	}

	/// <summary>
	/// One point per entry whose first selfPlayer is the local player and whose type is in the
	/// defensive set, plus one per DefenseAllianceBuild entry whatever its players. Example: one
	/// own Defense entry and two DefenseAllianceBuild entries give point 3.
	/// </summary>
	private void SetMiliTrackPoint()
	{
		int point = 0;
		long uid = DatabaseManager.PlayerDatabase.Player.uid;
		foreach (MilitaryData data in MilitaryDic.Values)
		{
			if (data.selfPlayer != null && data.selfPlayer.Count > 0)
			{
				if (data.type == eMilitaryType.Defense || data.type == eMilitaryType.BeMass || data.type == eMilitaryType.MapsiegeWeapon
					|| data.type == eMilitaryType.MapsiegeWeaponDefense || data.type == eMilitaryType.DragonAttackPlayer)
				{
					if (data.selfPlayer[0].uid == uid)
						++point;
				}
			}
			if (data.type == eMilitaryType.DefenseAllianceBuild)
				++point;
		}
		//军情红点
		IsUnderAttack = (point > 0);
		if (IsUnderAttack)
		{
			DatabaseManager.TrackPointDatabase.SetPoint(ePointType.UnderAttack,point);
		}else
		{
			DatabaseManager.TrackPointDatabase.SetPoint(ePointType.UnderAttack, 0);
		}
		
		//联盟红点
		DatabaseManager.TrackPointDatabase.SetPoint(ePointType.Military, MilitaryDic.Count);
		//我的联盟红点
		if(!string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId))
		{
			SetAllianceMiliTrackNum();
		}
		
	}
	/// <summary>
	/// Types in neither list are counted nowhere, and the two lists share no type, so no entry is
	/// counted twice. 7134 carries both counts, and AllianceTips receives their sum.
	/// </summary>
	private void SetAllianceMiliTrackNum()
	{
		Alliance_MassNum = 0;
		Alliance_Reinforce = 0;
		foreach (MilitaryData data in MilitaryDic.Values)
		{
			if (data.type == eMilitaryType.PlayerAttackDragonMassing || data.type == eMilitaryType.PlayerAttackDragonMassed || data.type == eMilitaryType.MassAttack || data.type == eMilitaryType.Mass
			    || data.type == eMilitaryType.MassAttackAllianceBuild || data.type == eMilitaryType.MassAllianceBuild)
			{
				Alliance_MassNum++;
			}else if(data.type == eMilitaryType.DragonAttackPlayer || data.type == eMilitaryType.BeMass || data.type == eMilitaryType.DefenseAllianceBuild
                     || data.type == eMilitaryType.MapsiegeWeapon || data.type == eMilitaryType.Defense || data.type == eMilitaryType.AllianceBuild || data.type == eMilitaryType.OccupyAlliance)
            {
                Alliance_Reinforce++;
            }
		}
		Message.instance.Send(7134,Alliance_MassNum,Alliance_Reinforce);
		DatabaseManager.TrackPointDatabase.SetPoint(ePointType.AllianceTips, Alliance_MassNum + Alliance_Reinforce);
	}
	/// <summary>
	/// Each Defense entry must hold at least one selfPlayer, since index 0 is read unchecked; order
	/// follows dictionary enumeration.
	/// </summary>
	public List<WarPlayer> GetAllianceDefencerList()
	{
		List<WarPlayer> list = new List<WarPlayer>();
		string allianceId = DatabaseManager.PlayerDatabase.Player.allianceId;
		foreach (MilitaryData data in MilitaryDic.Values)
		{
			if (data.type == eMilitaryType.Defense)
				list.Add(data.selfPlayer[0]);
		}
		return list;
	}

	/// <summary>
	/// Unknown ids are a no-op; otherwise the entry is removed, points are recounted and 9003 is
	/// sent with the id.
	/// </summary>
	public void RemoveMilitary(string id)
	{
		if(MilitaryDic.ContainsKey(id))
		{
			MilitaryDic.Remove(id);
			SetMiliTrackPoint();
			Message.instance.Send(9003, id);
		}
	}
	
	/// <summary>
	/// True when the local player is first selfPlayer of a Mass or MassAttack entry whose first
	/// otherPlayer stands at the given cell; both lists must be non-empty.
	/// </summary>
	public bool IsMassToTarget(int posX, int posY)
	{
		long uid = DatabaseManager.PlayerDatabase.Player.uid;
		foreach (MilitaryData data in MilitaryDic.Values)
		{
			if (data.type == eMilitaryType.Mass || data.type == eMilitaryType.MassAttack)
			{
				if (data.selfPlayer[0].uid == uid)
				{
					Position pos = data.otherPlayer[0].pos;
					if (pos.x == posX && pos.y == posY)
					{
						return true;
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Zone prefix uses zoneid modulo 10000, and the guild prefix appears only when gid decodes
	/// non-empty. Example: zoneid 10023, gcname "ABC", nickname "Bob" gives "(#23)(ABC)Bob"; zoneid
	/// 0 with empty gid gives "Bob".
	/// </summary>
	public string GetItemName(WarPlayer warPlayer)
	{
		string name = string.Empty;
		string nickname = GameUtils.BytesToString(warPlayer.nickname);
		if (warPlayer.zoneid != 0)
		{
			string title = string.Format("(#{0}){1}", warPlayer.zoneid % 10000, nickname);
			name = String.IsNullOrEmpty(GameUtils.BytesToString(warPlayer.gid)) ? title : string.Format("(#{0})({1}){2}", warPlayer.zoneid % 10000, GameUtils.BytesToString(warPlayer.gcname), nickname);
		}
		else
		{
			name = String.IsNullOrEmpty(GameUtils.BytesToString(warPlayer.gid)) ? nickname : string.Format("({0}){1}", GameUtils.BytesToString(warPlayer.gcname), nickname);
		}
		return name;
	}
	
	/// <summary>
	/// Same zone rule: zoneid 20005 at (12,34) gives "(#5)(12,34)", and zoneid 0 gives "(12,34)".
	/// </summary>
	public string GetPos(WarPlayer warPlayer)
	{
		string pos = string.Empty;
		if (warPlayer.zoneid != 0)
			pos = string.Format("(#{0})({1},{2})", warPlayer.zoneid % 10000, warPlayer.pos.x, warPlayer.pos.y);
		else
			pos = string.Format("({0},{1})", warPlayer.pos.x, warPlayer.pos.y);
		return pos;
	}
}
