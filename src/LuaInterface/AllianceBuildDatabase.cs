/*
 * Tracks the alliance's buildings on the map and the one building currently selected, and turns
 * server data into hit points, states and bonus values. SetData fills two caches: flags keyed by
 * their build key string, and every other building keyed by type, so each non-flag type holds at
 * most one entry. SetSelectBuildInfo stores the selected building's position, key, owner side and
 * status. A later AllianceBuildAttStatusReq reuses that key, and its acknowledgement compares the
 * fresh status with the stored one before it opens the battle view or runs the pending confirm
 * action. Warehouse interest is cached between its push and its claim.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Dragon;
using MiniJSON;

    public class AllianceBuildDatabase
    {
        /// <summary>
        /// Non-flag buildings, one entry per building type; SetData updates or creates the entry
        /// for each type it receives.
        /// </summary>
        private Dictionary<eAlliBuildType, AllianceBuildData> buildDict;
        /// <summary>
        /// Flag buildings keyed by their build key converted to a string, so several flags can be
        /// held at once.
        /// </summary>
        private Dictionary<String, AllianceBuildData> flagDict;
        /// <summary>
        /// Every building config keyed by config id, covering all levels.
        /// </summary>
        private Dictionary<int, AllianceBuildingConfig> configDict;
        /// <summary>
        /// Level 0 config for each building type, limited to the types named in the
        /// AllianceBuildingList parameter.
        /// </summary>
        public Dictionary<eAlliBuildType, AllianceBuildingConfig> firstConfigDict;
        /// <summary>
        /// Building count limits keyed by the alliance base's config id; see GetMaxBuildCount.
        /// </summary>
        public Dictionary<int, AllianceBuildingAmountConfig> amountConfigDict;


        /// <summary>
        /// Last pushed range data, read by the bonus parameter methods without a null check, so a
        /// push must arrive before those methods are called.
        /// </summary>
        public AllianceBuildPlusInfo influenceInfo;
        public AllianceBuildDesData buildDesData;
        public int buildingId;
        /// <summary>
        /// Details of the building chosen through SetSelectBuildInfo. AllianceBuildAttStatusAck
        /// compares against isSelf and iBuildStatus and re-requests map data at posX, posY.
        /// </summary>
        bool isSelf;
        int iBuildStatus;
        //自己所属联盟ID
        string allianceId;
        int posX;
        int posY;
        byte[] sBuildKey;

        //打开战斗界面
        private int dispatchAction;
        //为1是攻击、为2时修理、为3时是转移
        private Action confirmAction;
        //被选择的出动军队数量
        private int selectArmyNum;

        //出兵、存取兵、存取资源
        public eWarehouseOperate operate;

        //仓库的利息
        List<FinanceInfo> warehouseInterestInfos;

        /// <summary>
        /// Loads the config tables before InitFristConfigs, which reads configDict.
        /// </summary>
        public AllianceBuildDatabase()
        {
            buildDict = new Dictionary<eAlliBuildType, AllianceBuildData>();
            flagDict = new Dictionary<string, AllianceBuildData>();
            configDict = ConfigManager.Instance.GetConfigs<AllianceBuildingConfig>();
            amountConfigDict = ConfigManager.Instance.GetConfigs<AllianceBuildingAmountConfig>();
            InitFristConfigs();
        }

        public int PosX { set { posX = value; } }

        public int PosY { set { posY = value; } }

        public byte[] BuildKey { set { sBuildKey = value; } }
        public bool IsSelf
        {
            get
            {
                return isSelf;
            }
        }
        public int BuildStatus
        {
            get
            {
                return iBuildStatus;
            }
        }

        /// <summary>
        /// Parses the AllianceBuildingList parameter as a JSON array of type ids. For each listed
        /// type it keeps the first level 0 config found while iterating; later configs for the same
        /// type are ignored.
        /// </summary>
        private void InitFristConfigs()
        {
			List<int> typeIds = new List<int> ();
			string ids = LanguageManager.Instance.GetParameter("AllianceBuildingList");
			List<object> idList = Json.Deserialize(ids) as List<object>;
			for (int i = 0; i < idList.Count; i++)
			{
				typeIds.Add(Convert.ToInt32(idList[i]));
			}
            firstConfigDict = new Dictionary<eAlliBuildType, AllianceBuildingConfig>();
            eAlliBuildType type;
            foreach (AllianceBuildingConfig item in configDict.Values)
            {
				if (item.level == 0 && typeIds.Contains(item.buildingType))
                {
                    type = (eAlliBuildType)item.buildingType;
                    if (!firstConfigDict.ContainsKey(type))
                    {
                        firstConfigDict.Add(type, item);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the level 0 config for a type, or null if the type is not listed.
        /// </summary>
        public AllianceBuildingConfig GetBuildConfig(eAlliBuildType type)
        {
            AllianceBuildingConfig data = null;
            firstConfigDict.TryGetValue(type, out data);
            return data;
        }
        public AllianceBuildingConfig GetBuildConfig(int id)
        {
            AllianceBuildingConfig data=null;
			configDict.TryGetValue (id, out data);
			return data;
        }

        /// <summary>
        /// Follows upgradeTo from the given config id to the next level's config; returns null for
        /// an unknown id or for an upgradeTo with no config.
        /// </summary>
        private AllianceBuildingConfig GetNexBuildConfig(int id)
        {
            if (configDict.ContainsKey(id))
            {
                return GetBuildConfig(configDict[id].upgradeTo);
            }
            return null;
        }

        /// <summary>
        /// Status 0 or 1 uses the hp of the current config; any other status uses the next level's
        /// hp. Returns 0 when no config is found.
        /// </summary>
        public int GetMaxHp(int iBuildID, int iBuildStatus) 
        {
            AllianceBuildingConfig cfg;
            if (iBuildStatus == 0 || iBuildStatus == 1)
            {
                cfg = GetBuildConfig(iBuildID);
            }
            else 
            {
                cfg = GetNexBuildConfig(iBuildID);
            }
            return cfg != null ? cfg.hp : 0;
        }

        /// <summary>
        /// Interpolates hp linearly between beginTime and endTime. Destroying loses beginHp over
        /// the period: 1000 hp from time 100 to 200 is 10 per second, leaving 500 at time 150.
        /// Other states rise from beginHp toward limitHp: 200 to 1000 over the same span is 8 per
        /// second, giving 600 at 150. When both times are zero, hp stays at beginHp, and the result
        /// is always clamped to 0..limitHp.
        /// </summary>
        private int GetCurrentHp(eAlliBuildState state, int beginTime, int endTime, int beginHp, int limitHp,int startTime=-1)
        {
            int curTime;
            int curHp;
            // A startTime of -1 means the current SysTime; any other value evaluates hp at that
            // moment.
            int currentTime = startTime == -1 ? DatabaseManager.SysTime : startTime;
            if (beginTime > 0 || endTime > 0)
            {
                float speed;
                if (state == eAlliBuildState.Destroying)
                {
                    speed = (float)beginHp / (endTime - beginTime);
                }
                else
                {
                    speed = (float)(limitHp - beginHp) / (endTime - beginTime);
                }

                curTime = currentTime - beginTime;
                if (state == eAlliBuildState.Destroying)
                {
                    curHp =  beginHp - (int)(curTime*speed);
                }
            else 
                {
                    curHp = beginHp + (int)(curTime * speed);
                }
            }
            else
            {
                curHp = beginHp;
            }

            curHp = Mathf.Clamp(curHp, 0, limitHp);
            return curHp;
        }

        /// <summary>
        /// Uses the map entry's own state, with its maxHp as the upper limit.
        /// </summary>
        public int GetCurrentHp(MapAllianceData mapAlliance)
        {
            return GetCurrentHp(mapAlliance.state, mapAlliance.beginTime, mapAlliance.endTime, mapAlliance.beginHp,mapAlliance.maxHp);
        }

        /// <summary>
        /// Maps iIsHave -1 to Destroying and every other value to None, which interpolates upward
        /// toward limitHp.
        /// </summary>
        public int GetCurrentHp(int iIsHave, int beginTime, int endTime, int beginHp, int limitHp,int startTime=-1) 
        {
            eAlliBuildState state = eAlliBuildState.None;
            if (iIsHave == -1)
            {
                state = eAlliBuildState.Destroying;
            }
            return GetCurrentHp(state, beginTime, endTime, beginHp, limitHp, startTime);
        }

        /// <summary>
        /// The checks run in priority order: iIsHave -1 gives Destroying, iIsRange 0 gives
        /// Constructioning, and status 2 gives LevelUping. With status 0 and iIsHave 0, the state
        /// is Constructioned at full hp and Repairing below it; other iIsHave values with status 0
        /// depend on whether endTime is still ahead of SysTime. Every other combination returns
        /// None.
        /// </summary>
        public eAlliBuildState GetBuildState(int iIsHave, int iBuildStatus, int endTime,int iIsRange,int beginHp,int maxHp)
        {
            if (iIsHave == -1)
            {
                return eAlliBuildState.Destroying;
            }
            else if (iIsRange==0)
            {
                return eAlliBuildState.Constructioning;
            }
            else if (iBuildStatus == 2)
            {
                return eAlliBuildState.LevelUping;
            }
            else if (iBuildStatus == 0)
            {
                if (iIsHave == 0)
                {
                    return beginHp == maxHp ? eAlliBuildState.Constructioned : eAlliBuildState.Repairing;
                }
                return endTime > DatabaseManager.SysTime ? eAlliBuildState.Repairing : eAlliBuildState.Constructioned;
            }
            return eAlliBuildState.None;
        }

        /// <summary>
        /// A null or empty list clears both caches without broadcasting. Otherwise each entry with
        /// a known config updates its cached object or creates one, and cached entries missing from
        /// the list are kept. Message 9055 is sent once after the loop.
        /// </summary>
        public void SetData(List<AllianceBuildList> alliBuildList)
        {
            if (alliBuildList==null || alliBuildList.Count <= 0)
            {
                buildDict.Clear();
                flagDict.Clear();
                return;
            }
            AllianceBuildList build = null;
            AllianceBuildingConfig cfg = null;
            eAlliBuildType type = eAlliBuildType.None;
            int isDestory = 0;
            for (int i = 0; i < alliBuildList.Count; i++)
            {
                build = alliBuildList[i];
                // The key string is the flag dictionary key and is also given to every new data
                // object.
                String info = GameUtils.BytesToString(build.sBuildKey);
                cfg = GetBuildConfig(build.iBuildID);
                if(cfg!=null)
                {
                    type = (eAlliBuildType)cfg.buildingType;
                    // The server status value is passed to AllianceBuildData.SetData as its
                    // destroy marker.
                    isDestory = build.status;
                    if (type == eAlliBuildType.Flag)
                    {
                        AllianceBuildData data;
                        flagDict.TryGetValue(info, out data);
                        if (data == null)
                        {
                            data = new AllianceBuildData(info);
                        }
                        data.SetData(build, cfg, isDestory);
                        flagDict[info] = data;
                    }
                    else
                    {
                        AllianceBuildData data;
                        buildDict.TryGetValue(type, out data);
                        if (data == null)
                        {
                            data = new AllianceBuildData(info);
                        }
                        data.SetData(build, cfg,isDestory);
                        buildDict[type] = data;
                    }
                }
            }
            Message.instance.Send(9055);
        }

        /// <summary>
        /// Returns the cached non-flag entry even when it is destroyed, unlike GetSuperBuid.
        /// </summary>
        public AllianceBuildData GetBuildConfigByHave(eAlliBuildType type)
        {
            AllianceBuildData data;
            if (buildDict.TryGetValue(type, out data))
            {
                return data;
            }
            return null;
        }

        /// <summary>
        /// For flags, counts every cached flag that is not destroyed. Any other type counts 1 if
        /// its single entry exists and is intact, otherwise 0.
        /// </summary>
        public int GetBuildCount(eAlliBuildType type)
        {
            int count = 0;
            if (type == eAlliBuildType.Flag)
            {
                foreach (AllianceBuildData item in flagDict.Values)
                {
                    if (!item.isDestory)
                    {
                        count++;
                    }
                }
            }
            else
            {
                if (buildDict.ContainsKey(type))
                {
                    return buildDict[type].isDestory ? 0 : 1;
                }
            }
            return count;
        }

        /// <summary>
        /// Each condition key is a building type id as a string, and its value is the minimum
        /// level. The first type with no intact building, or with a level below that minimum, sets
        /// name and level and returns false. With no conditions, or all met, name is empty and
        /// level is 0.
        /// </summary>
        public bool IsBuildCondition(AllianceBuildingConfig cfg, out string name, out int level)
        {
            if (cfg.condition!=null)
            {
                eAlliBuildType type;
                AllianceBuildData data;
                foreach (KeyValuePair<string, int> pair in cfg.condition)
                {
                    type = (eAlliBuildType)int.Parse(pair.Key);
                    data = GetSuperBuid(type);
                    if (data == null || data.config.level < pair.Value)
                    {
                        // The name comes from the type's level 0 config, so the required type is
                        // expected to be in AllianceBuildingList.
                        name = LanguageManager.Instance.GetLanguage(GetBuildConfig(type).name.ToString());
                        level = pair.Value;
                        return false;
                    }
                }
            }
            name = string.Empty;
            level = 0;
            return true;
        }

        /// <summary>
        /// Returns true as soon as any of the four super resource building types is cached and not
        /// destroyed.
        /// </summary>
        public bool HasResBuild()
        {
            foreach (KeyValuePair<eAlliBuildType, AllianceBuildData> item in buildDict)
            {
                if (item.Key == eAlliBuildType.SuperGoldOre || item.Key == eAlliBuildType.SuperIronOre || item.Key == eAlliBuildType.SuperQuarry || item.Key == eAlliBuildType.SuperSawmill)
                {
                    if (!item.Value.isDestory)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// For flags, returns the highest-level intact flag, keeping the first one found on a tie.
        /// For other types, returns the cached entry unless it is destroyed. Returns null when
        /// nothing qualifies.
        /// </summary>
        public AllianceBuildData GetSuperBuid(eAlliBuildType type)
        {
            AllianceBuildData data = null;
            if (type == eAlliBuildType.Flag)
            {
                foreach (AllianceBuildData item in flagDict.Values)
                {
                    if (type == item.type)
                    {
                        if (!item.isDestory)
                        {
                            if (data == null)
                            {
                                data = item;
                            }
                            else if (data.config.level < item.config.level)
                            {
                                data = item;
                            }
                        }
                    }
                }
            } 
            else
            {
                buildDict.TryGetValue(type, out data);
                if (data != null)
                {
                    if (data.isDestory)
                    {
                        data = null;
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// Finds the limit table row for the intact alliance base's config id, mapping both a
        /// missing base and config id 10010 to row 0. It then reads the entry keyed by the type
        /// number as text; a missing row or entry gives 0.
        /// </summary>
        public int GetMaxBuildCount(int type)
        {
            int count = 0;
            AllianceBuildData data = GetSuperBuid(eAlliBuildType.AllianceBase);
			int iLevelId = data != null ? data.config.id : 0;
			iLevelId = iLevelId == 10010 ? 0 : iLevelId;
            AllianceBuildingAmountConfig acfg;
            if (amountConfigDict.TryGetValue(iLevelId, out acfg))
            {
                acfg.buildNum.TryGetValue(type.ToString(), out count);
            }
            return count;
        }

        /// <summary>
        /// Returns the build key of a destroyed building of the same type as the config: for flags
        /// the first destroyed flag found, for other types the single entry only if it is
        /// destroyed. Returns null when the id has no config or nothing of that type is destroyed.
        /// </summary>
        public byte[] IsReConstruct(int buildId)
        {
            AllianceBuildingConfig cfg = GetBuildConfig(buildId);
            if (cfg == null)
            {
                return null;
            }
            eAlliBuildType type = (eAlliBuildType)cfg.buildingType;
            if (type == eAlliBuildType.Flag)
            {
                foreach (AllianceBuildData item in flagDict.Values)
                {
                    if (item.isDestory)
                    {
                        return item.sBuildKey;
                    }
                }
            }
            else
            {
                AllianceBuildData data;
                if (buildDict.TryGetValue(type, out data))
                {
                    return  data.isDestory ? data.sBuildKey : null;
                }
            }
            return null;
        }

        /// <summary>
        /// Closes the upgrade view, shows an alert and re-requests map data at the stored position
        /// so the map picks up the change.
        /// </summary>
        public void LevelUpSucceed()
        {
            UIManager.Instance.HideView("AllianceBuildLevelUpView");
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("AlliBuildPos") + LanguageManager.Instance.GetLanguage("AllianceTechUpdating"));
            DatabaseManager.MapDatabase.ReqsMapData(posX, posY);
        }

        public void BuildSucceed(int num)
        {
            DatabaseManager.PlayerDatabase.SetProperty_Ext(eProperty.AllianceCredits, num, 0);
        }
        
        /// <summary>
        /// Reuses one AllianceBuildDesData instance. The player's alliance position is updated and
        /// the detail view opens only when its SetData returns true.
        /// </summary>
        public void AllianceBuildInfoAck(AllianceBuildInfoAck body)
        {
            if (buildDesData == null)
            {
                buildDesData = new AllianceBuildDesData();
            }
            if (buildDesData.SetData(body))
            {
                DatabaseManager.PlayerDatabase.Player.alliancePos = body.position;
                UIManager.Instance.ShowView("AllianceBuildDestailView", buildDesData);
            }
        }

        public void AllianceBuildPlusPush(AllianceBuildPlusInfo body)
        {
            influenceInfo = body;
        }

        /// <summary>
        /// The bonus applies only when iRangeOn is 1; otherwise the result is 0.
        /// </summary>
        public float GetMyAddParam(eAlliBaseParamType type)
        {
            if (influenceInfo.iRangeOn == 1)
            {
                return GetRealParam(type);
            }
            return 0;
        }

        /// <summary>
        /// Returns how much of the full config parameter is lost to distance, the full value minus
        /// GetRealParam; 20 with a real value of 2.5 gives 17.5. BurnSpeed always gives 0.
        /// </summary>
        public float GetConflictCutParam(eAlliBaseParamType type) 
        {
            if (type == eAlliBaseParamType.BurnSpeed)
            {
                return 0;
            }
            else 
            {
                float param = Getparam(type);
                float realParam = GetRealParam(type);
                return param - realParam;
            }
        }

        /// <summary>
        /// Indexes the parameter array of the influencing building's config by the enum's numeric
        /// value; returns 0 when that config is missing.
        /// </summary>
        float Getparam(eAlliBaseParamType type) 
        {
            float param = 0;
            int index;
            AllianceBuildingConfig cfg = GetBuildConfig(influenceInfo.iBuildID);
            if (cfg != null)
            {
                index = (int)type;
                param = cfg.parameter[index];
            }
            return param;
        }


        /// <summary>
        /// Scales the parameter by (1 - iRangeNow / iRangeAll) cubed and rounds to two decimals.
        /// With now 5 of all 10, the factor is 0.5 cubed = 0.125, so a parameter of 20 yields 2.5.
        /// An iRangeAll of 0 returns 0 before the division.
        /// </summary>
        float GetRealParam(eAlliBaseParamType type)
        {
            float param = 0;
            float x=0;
            if(influenceInfo.iRangeAll==0)
			{
				return 0f;
			}
            x = (float)(1 - (double)influenceInfo.iRangeNow / influenceInfo.iRangeAll);
            x = Mathf.Pow(x, 3);

			param = Getparam(type);
            param = param * x;
            // Rounds through hundredths: 1.23456 becomes 123 and then 1.23.
            int tempInt = Mathf.RoundToInt(param * 100);
            float realParam = tempInt / 100f;
            return realParam;
        }

        /// <summary>
        /// Must run before AllianceBuildAttStatusReq, which reuses the stored key, and before its
        /// acknowledgement, which compares against the stored owner side and status. A haveState of
        /// 0 or 1 sets isSelf.
        /// </summary>
        public void SetSelectBuildInfo(MapData mapData)
        {
            MapAllianceData info = mapData.mapAlliance;
            posX = mapData.posX;
            posY = mapData.posY;
            isSelf = info.haveState == 1 || info.haveState == 0;
            iBuildStatus = info.bState;
            allianceId = info.allianceId;
            sBuildKey = info.bKey;
        }

        /// <summary>
        /// Requests status for an explicit key and leaves any earlier confirm action and army count
        /// in place.
        /// </summary>
        public void AllianceBuildAttStatus(int dispatchAction,byte[] key)
        {
            this.dispatchAction = dispatchAction;
			Client.Instance.ClientSender.AllianceBuildAttStatusReq (key);
        }

		/// <summary>
		/// Stores the action and army count for the acknowledgement, then requests status for the
		/// key saved by SetSelectBuildInfo.
		/// </summary>
		public void AllianceBuildAttStatusReq(int dispatchAction, Action action=null, int selectArmyNum = 0){
			this.dispatchAction = dispatchAction;
			confirmAction = action;
            this.selectArmyNum = selectArmyNum;
			byte[] key = sBuildKey;
			Client.Instance.ClientSender.AllianceBuildAttStatusReq (key);
		}

        /// <summary>
        /// Checks the fresh server status before acting. Zero hp, or a change in owner side or
        /// status compared with the stored selection, shows an alert and refreshes map data instead
        /// of continuing.
        /// </summary>
        public void AllianceBuildAttStatusAck(AllianceBuildAttStatusAck body)
        {
            if (body.iHpNow <= 0)
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("AllianceBuildDestroyed"));
				DatabaseManager.MapDatabase.ReqsMapData(posX, posY);
                return;
            }
			else if (IsBuildChangeStatus (body.iIsHave, body.iBuildStatus)) {
				//弹出数据变更
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("AllianceBuildTip1"));
                UIManager.Instance.ShowView("MainUIView");
				DatabaseManager.MapDatabase.ReqsMapData (posX, posY);
				return;
			}
            
            Player player = DatabaseManager.PlayerDatabase.Player;

            // Army capacity becomes unlimited when iIsHave is 0, when the building belongs to the
            // player's alliance and iIsHave is -1, or when it belongs to another alliance and
            // iIsHave is 1.
            if (body.iIsHave == 0 || (allianceId == player.allianceId && body.iIsHave == -1) || (allianceId != player.allianceId && body.iIsHave == 1))
            {
                body.iArmyMax = Int32.MaxValue;
            }
            // Action 1 needs a positive capacity; it opens the battle view with that capacity as
            // the limit and closes the detail view. Action 2 compares the chosen army count with
            // the capacity and, if it fits, runs the confirm action once and clears it.
            if (dispatchAction == 1)
            {
                if (body.iArmyMax <= 0)
                {
                    UIManager.AlertView(LanguageManager.Instance.GetLanguage("AllianceBuildTip2"));
					DatabaseManager.MapDatabase.ReqsMapData (posX, posY);
                    return;
                }
                else
                {
                    MapData mapData = DatabaseManager.MapDatabase.GetMapData(posX, posY);
                    if (mapData != null && mapData.mapAlliance != null)
                    {
                        string name = LanguageManager.Instance.GetLanguage(mapData.mapAlliance.config.name.ToString());
                        UIManager.Instance.ShowView("BattleView", posX, posY, name, BattleType.AllianceBuild, body.iArmyMax);
                    }
                    UIManager.Instance.HideView("AllianceBuildDestailView");
                }
            }
            else if (dispatchAction == 2)
            {
                if (selectArmyNum > body.iArmyMax)
                {
                    UIManager.AlertView(LanguageManager.Instance.GetLanguage("AllianceBuildTip3"));
					DatabaseManager.MapDatabase.ReqsMapData (posX, posY);
                    return;
                }
                else
                {
                    if (confirmAction != null)
                    {
                        confirmAction();
                        confirmAction = null;
                    }
                }
            }            
        }

        /// <summary>
        /// Treats iIsHave 0 or 1 as the same owner side as SetSelectBuildInfo's haveState; any
        /// difference in that side or in build status counts as a change.
        /// </summary>
        private bool IsBuildChangeStatus(int iIsHave, int iBuildStatus) 
        {
            bool isSelfNew = iIsHave == 1 || iIsHave == 0;
            if (isSelf == isSelfNew && this.iBuildStatus == iBuildStatus)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Taking resources when none are stored shows an alert instead of the view; only positive
        /// amounts count toward the total.
        /// </summary>
        public void AskUserAllianceDepotRes(AskUserAllianceDepotRes body)
        {
            int resAllNum = GetResAllNum(body.info.info);
            if(operate == eWarehouseOperate.Take && resAllNum <= 0)
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("NotStoreRes"));
                return;
            }
            UIManager.Instance.ShowView("WarehouseOperateView", operate, posX, posY, body.info.info, resAllNum, body.daily);

        }

        /// <summary>
        /// Sums only positive values, so 100, -5 and 30 give 130; a null or empty list gives 0.
        /// </summary>
        public int GetResAllNum(List<FinanceInfo> infos)
        {
            int resAllNum = 0;
            if(infos != null && infos.Count > 0)
            {
                for(int i=0; i<infos.Count; i++)
                {
                    if(infos[i].value > 0)
                        resAllNum += infos[i].value;
                }
            }
            return resAllNum;
        }

        /// <summary>
        /// Ignores null or empty pushes, so an earlier pending list and flag stay in place.
        /// </summary>
        public void WarehouseInterestPush(List<FinanceInfo> infos)
        {
            if(infos != null && infos.Count > 0)
            {
                warehouseInterestInfos = infos;
                DatabaseManager.BuildingDatabase.isWarehouseInterest = true;
            }
        }

        /// <summary>
        /// Shows the cached interest list and broadcasts message 2003 with the warehouse building
        /// from BuildingDatabase.
        /// </summary>
        public void OpenWarehouseInterestView()
        {
            UIManager.Instance.ShowView("WarehouseInterestView", warehouseInterestInfos);
            BuildingData data = DatabaseManager.BuildingDatabase.GetOtherBuilding(eBuildingType.WarehouseRole);
            Message.instance.Send(2003, data);
        }

        /// <summary>
        /// Claiming clears the cache and the flag set by WarehouseInterestPush, then credits the
        /// resources and closes the view.
        /// </summary>
        public void DrawWarehouseInterest(ResourceData add)
        {
            warehouseInterestInfos = null;
            DatabaseManager.BuildingDatabase.isWarehouseInterest = false;
            DatabaseManager.PlayerDatabase.SetResourceData(add);
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("DrawDepotDailyComplete"));
            UIManager.Instance.HideView("WarehouseInterestView");
        }

        /// <summary>
        /// Resets the caches and the pending dispatch state but keeps the configs, influenceInfo,
        /// the selected building and the warehouse interest.
        /// </summary>
        public void Clear()
        {
            buildDict.Clear();
            flagDict.Clear();
            buildDesData = null;
            dispatchAction = 0;
            confirmAction = null;
            selectArmyNum = 0;
        }
    }
