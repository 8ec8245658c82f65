using System.Collections.Generic;

/// <summary>
/// The data of one row of the spy report (ReconInfoDetailView hands it to the row items). Not a
/// config table: each constructor fills the fields one kind of row reads.
/// </summary>
public class ReconInfoConfig
{
    public Dragon.SpyInfo mData;
    public ReconDetail_BaseInfo baseInfo;
    public int towerLevel;
    public bool isShowHp;

    public CastleReconTowerLevel reconType;
    public List<SoldierDetail> showList;
    public bool isRemoveSiege;

    public int armyCount;
    public bool isPlayer;
    public string playerName;

    public ReconInfoConfig(Dragon.SpyInfo mData, ReconDetail_BaseInfo baseInfo)
    {
        this.mData = mData;
        this.baseInfo = baseInfo;
    }

    public ReconInfoConfig(Dragon.SpyInfo mData, ReconDetail_BaseInfo baseInfo, int towerLevel)
        : this(mData, baseInfo)
    {
        this.towerLevel = towerLevel;
    }

    public ReconInfoConfig(Dragon.SpyInfo mData, ReconDetail_BaseInfo baseInfo, bool isShowHp)
        : this(mData, baseInfo)
    {
        this.isShowHp = isShowHp;
    }

    /// <summary>
    /// A row of armies: the detail level, the armies and whether siege weapons are left out.
    /// </summary>
    public ReconInfoConfig(CastleReconTowerLevel reconType, List<SoldierDetail> showList, bool isRemoveSiege)
    {
        this.reconType = reconType;
        this.showList = showList;
        this.isRemoveSiege = isRemoveSiege;
    }

    /// <summary>
    /// A defending army's header: its size, whether it is a player's and the name shown.
    /// </summary>
    public ReconInfoConfig(int armyCount, bool isPlayer, string playerName)
    {
        this.armyCount = armyCount;
        this.isPlayer = isPlayer;
        this.playerName = playerName;
    }
}
