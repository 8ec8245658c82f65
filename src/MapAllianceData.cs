/*
 * Client view of one alliance building on the map. SetData copies the server record, looks up the
 * building config, then derives max HP and display state from the alliance building database. The
 * type cast needs the config just fetched, and the HP and state calls use values copied above
 * them, so SetData's order matters. isSelfOccupy compares the building's alliance with the local
 * player's.
 */
using UnityEngine;
using System.Collections.Generic;
using Dragon;

public class MapAllianceData
{
    public byte[] bKey;//联盟建筑自身唯一ID
    public int bId;//建筑ID
    public AllianceBuildingConfig config;
    public eAlliBuildType type;
    public int bState;//建筑状态
    public int haveState;//己方状态
    public int isRange;//是否放置到地图上1:是  0：否
    public bool isSelfOccupy;//是否己方占领
    public int beginHp;//开始的hp
    public int maxHp;//建筑最大HP
    public int beginTime;//开始时间
    public int endTime;//结束时间
    public eAlliBuildState state;//建筑状态(当前血量的状态 如果建筑状态为帮战中 则还有取血量的  血量>0   血量为0   血量为0带有时间   )
    public string allianceId;//联盟id
    public string allianceName;//联盟名称
    public string allianceShortName;//联盟简称
    public int flag;//联盟旗帜
	public bool isNeedScore;//升级是否需要联盟积分
    public List<string> posList = new List<string>();
    public MapAllianceData() { }
    public void SetData(MapAllianceBuildList data)
    {
        bKey = data.sBuildKey;
        bId = data.iBuildID;
		config = DatabaseManager.AllianceBuildDatabase.GetBuildConfig(bId);
		type = (eAlliBuildType)config.buildingType;
		bState = data.iBuildStatus;
		haveState = (int)data.iIsHave;
		isRange = (int)data.iIsRange;
        beginHp = data.iHpNow;
        beginTime = data.iBeginTime;
        endTime = data.iEndTime;
        allianceId = GameUtils.BytesToString(data.sAllianceID);
        allianceName = GameUtils.BytesToString(data.sAllianceName);
        allianceShortName = GameUtils.BytesToString(data.sAllianceShortName);
        flag = (int)data.iAllianceIcon;
        isNeedScore = data.bUpLevelIsNeedCost;

        maxHp = DatabaseManager.AllianceBuildDatabase.GetMaxHp(bId, bState);
        state = DatabaseManager.AllianceBuildDatabase.GetBuildState(haveState, bState, endTime, (int)isRange, beginHp, maxHp);
        isSelfOccupy = IsSelfOccupy();
    }
    /// <summary>
    /// 判断是否己方占领
    /// </summary>
    private bool IsSelfOccupy()
    {
        string selfAlliance = DatabaseManager.PlayerDatabase.Player.allianceId;
        // The own alliance counts when haveState is 0 or 1, another alliance only when it is -1;
        // for example, another alliance with haveState 1 gives false.
        return ((selfAlliance == allianceId && (haveState == 0 || haveState == 1)) || (selfAlliance != allianceId && haveState == -1));
    }

    /// <summary>
    /// Reports 0 for buildings not placed on the map (isRange 0), otherwise the config level.
    /// </summary>
    public int realityLevel
    {
        get
        {
            return this.isRange == 0 ? 0 : this.config.level;
        }
    }
}
