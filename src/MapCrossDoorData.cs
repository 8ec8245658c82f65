using UnityEngine;

/// <summary>
/// Cross-server door owner: server ids, name, position and alliance.
/// </summary>
public class MapCrossDoorData
{
    public int player_serverId;//玩家服务器id
    public int show_shortServerId;//点击的时候显示的服务器号

    //离线数据：
    public long uid;//玩家id
    public string name;//名称

    public int user_X;//玩家位置X
    public int user_Y;//玩家位置Y

    public string allianceId;//联盟id
    public string allianceName;//联盟简称
}
