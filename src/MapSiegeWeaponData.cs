using UnityEngine;
using System.Collections.Generic;
using Dragon;

public class MapSiegeWeaponData
{
    public int player_serverId;//玩家服务器id
    public int show_shortServerId;//点击的时候显示的服务器号

    public eArmyType type;
    public eSiegeWeaponStateType state;//攻城武器状态
    public SMapPos attackPos;//设定攻击位置
    public int packageEndTime;//组装结束时间
    public int packageTime;//组装时间
    public int unPackageEndTime;//收起结束时间
    public int unPackageTime;//收起时间
    public int startAttackTime;//开始攻击时间

    //离线数据：
    public long uid;//玩家id
    public SMapPos ownerPos;//玩家位置
    public string allianceId;//联盟id

    //在线数据:(进入场景需要1秒获取一遍数据1)
    public WarPlayer playerInfo;
    public string allianceName;//联盟简称
    public string nickName;//玩家名称

    public List<SMapPos> attackGrid = new List<SMapPos>();//攻击网格
    /// <summary>
    /// attackPos is reset on construction. attackGrid is filled by MapData.CaculateAttackGrid,
    /// which clears it first.
    /// </summary>
    public MapSiegeWeaponData()
    {
        attackPos.Reset();
    }
}
