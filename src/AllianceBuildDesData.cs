/*
 * Builds the detail data for one alliance building from an AllianceBuildInfoAck. SetData first
 * clears the earlier troop data, then copies names and the key and resolves the config. If there
 * is no config for the build id it returns false, with the names and key already overwritten.
 * Otherwise it copies the counters and derives the state and the rate of HP change per second.
 * Last, when the alliance holds the building, it splits the marching users into captain and others
 * and sums their troops.
 */
using System.Collections.Generic;
using Dragon;
using UnityEngine;

public class AllianceBuildDesData
{
    public AllianceBuildingConfig buildCfg;
    public string gfullname;
    public string sAllianceID;
    public byte[] sBuildKey;

    public int armyNum = 0;//部队驻扎数量
    public int beginHp = 0;//建筑开始血量/当前血量
    public int maxHp = 0;//建筑最高血量
    public float speed;//建筑血量增长速度/s
    public int currentVolume;//当前联盟资源量
    public int limitVolume;//联盟使用资源量
    public int iIsHave;//联盟拥有标识，1拥有，3正在沦陷
    public eAlliBuildState state;
    public int beginTime;
    public int endTime;

    public MarchUser captainUser;
    public List<MarchUser> userList;
    public int flagId;//服务器这个字段目前没给我客户端，客户端传字段值0过去读联盟静态表，之后直接联盟id去读联盟静态表，我就不用给你联盟旗帜字段了
    public AllianceBuildDesData()
    {
    }

    public bool SetData(AllianceBuildInfoAck body)
    {
        // Clear runs first so that repeated SetData calls start armyNum from 0 and do not keep the
        // captain or users of an earlier building.
        Clear();

        sAllianceID = body.sAllianceID.BytesToString();
        gfullname = body.sAllianceName.BytesToString();
        sBuildKey = body.sBuildKey;
        buildCfg = DatabaseManager.AllianceBuildDatabase.GetBuildConfig(body.iBuildID);

        if (buildCfg == null)
        {
            return false;
        }

        iIsHave = body.iIsHave;
        currentVolume = body.iVolumeNow;
        limitVolume = body.iVolumelimit;
        maxHp = DatabaseManager.AllianceBuildDatabase.GetMaxHp(body.iBuildID, body.iBuildStatus);
        endTime = body.iEndTime;
        beginHp = body.iHpNow;
        beginTime = body.iBeginTime;
        flagId = body.allianceicon;

        state = DatabaseManager.AllianceBuildDatabase.GetBuildState(iIsHave, body.iBuildStatus, body.iEndTime, body.iIsRange, body.iHpNow, maxHp);
        // While destroying, speed is the remaining HP over the whole time window. Otherwise it is
        // the missing HP over that window. Example: maxHp 1000, beginHp 400, begin 100, end 400
        // gives (1000 - 400) / 300 = 2 per second.
        if (state == eAlliBuildState.Destroying)
        {
            speed = beginHp / (float)(endTime - body.iBeginTime);
        }
        else
        {
            speed = (maxHp - beginHp) / (float)(endTime - body.iBeginTime);
        }


        // userList is created only when iIsHave is nonzero; otherwise it stays null after Clear,
        // so readers must check for null.
        if (iIsHave != 0)
        {
            userList = new List<MarchUser>();
            SetMarchInfo(body.marchuserList, body.iCaptainUID);
        }
        return true;
    }

    private void SetMarchInfo(List<MarchUser> users, long captainUID)
    {
        //先设置队长,这里拍脑袋认为累加兵力为0是不会有正在行军的用户数据返回，先不处理用户没有兵力的情况
        MarchUser user = null;
        List<BattleSoldier> army = null;

        for (int i = 0; i < users.Count; i++)
        {
            user = users[i];
            // Only the first user whose uid matches captainUID becomes captain, and a later
            // duplicate goes into userList. Troops of every user, the captain included, are added
            // to armyNum.
            if (user.uid == captainUID && captainUser == null)
            {
                captainUser = user;
            }
            else
            {
                userList.Add(user);
            }

            army = user.soldier;

            for (int j = 0; j < army.Count; j++)
            {
                armyNum += army[j].armyNum;
            }
        }

        // This empties the list that was passed in, which is the ack's marchuserList, so the users
        // cannot be read from that body again.
        users.Clear();
    }

    public void Clear()
    {
        armyNum = 0;
        captainUser = null;
        userList = null;
    }
}
