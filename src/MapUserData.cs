/*
 * Map player record. SetData copies each field of a server MapUser. The nickname, alliance id and
 * alliance name are converted from bytes to strings with GameUtils.BytesToString.
 */
using UnityEngine;
using Dragon;

public class MapUserData
{
    public long uid;
    public string nickname;
    public string gid;
    public string gname;
    public int tlevel;
    public int burning;
    public int floor;
    public bool isFlag;
    public bool isCanAtt;
    public bool isCanSpy;
    public bool embassy;
    public int icon;
    public int playerlevel;
    public int ranking;

    public void SetData(MapUser data)
    {
        uid = data.uid;
        nickname = GameUtils.BytesToString(data.nickname);
        gid = GameUtils.BytesToString(data.gid);
        gname = GameUtils.BytesToString(data.gname);
        tlevel = data.tlevel;
        burning = data.burning;
        floor = data.floor;
        isFlag = data.isFlag;
        isCanAtt = data.isCanAtt;
        isCanSpy = data.isCanSpy;
        embassy = data.embassy;
        icon = data.icon;
        playerlevel = data.playerlevel;
        // The @ prefix only lets the identifier be written verbatim; it reads the ranking field.
        ranking = data.@ranking;
    }
}
