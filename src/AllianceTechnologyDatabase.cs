/*
 * Holds the client's alliance technology state. RequestAllianceTechDict and UpdateAllianceTechDict
 * keep a map from tech type to config param, which GetTechParam reads and QuitAllianceClearData
 * empties. RequsetAllianceTech stores alliance credits and splits the received techs into
 * affordable and locked by score. It sorts both groups by config order and broadcasts the combined
 * list with message 8017, which GetAllianceTechDataByType reads afterwards. UpdateVoteCount
 * reports votes per type with message 8019 and leaves the sorted lists unchanged.
 */
using Dragon;
using System.Collections.Generic;

public class AllianceTechnologyDatabase
{
    /// <summary>
    /// Maps a tech type to its config param; written by RequestAllianceTechDict and
    /// UpdateAllianceTechDict.
    /// </summary>
    private Dictionary<int, float> allianceTech = new Dictionary<int, float>();
    private List<AllianceTechnologyData> availableList = new List<AllianceTechnologyData>();
    private List<AllianceTechnologyData> lockList = new List<AllianceTechnologyData>();
    private List<AllianceTechnologyData> orderList = new List<AllianceTechnologyData>();
    /// <summary>
    /// 士兵攻击力
    /// </summary>
    private AllianceTechType[] soldierAtk = new AllianceTechType[]{
        AllianceTechType.WarriorATK,
        AllianceTechType.ArcherATK,
        AllianceTechType.DragonATK,
        AllianceTechType.KnightATK,
        AllianceTechType.MagicianATK,
    };
    /// <summary>
    /// 士兵生命值
    /// </summary>
    private AllianceTechType[] soldierHp = new AllianceTechType[]{
        AllianceTechType.WarriorHP,
        AllianceTechType.ArcherHP,
        AllianceTechType.DragonHP,
        AllianceTechType.KnightHP,
        AllianceTechType.MagicianHP
    };
    public int currentVoteTechType = 0;
    public int currentUpdateId = 0;
    public AllianceTechnologyDatabase()
    {
    }

    /// <summary>
    /// 刷新军队生命值作用值
    /// </summary>
    public void RequestAllianceTechDict(AllianceTechStruct data)
    {
        if (data != null)
        {
            // The map is rebuilt from scratch, while a null data leaves the previous values in
            // place. Dictionary.Add throws if two techs share a type, so each entry must map to a
            // distinct type.
            allianceTech.Clear();
            AllianceTechConfig config = null;
            for (int i = 0; i < data.oneTechInfo.Count; i++)
            {
                config = ConfigManager.Instance.GetConfig<AllianceTechConfig>(data.oneTechInfo[i].techID);
                allianceTech.Add(config.type, config.param);
            }
        }
    }

    /// <summary>
    /// 更新城市作用值
    /// </summary>
    public void UpdateAllianceTechDict(int oldId, int newId)
    {
        AllianceTechConfig config = ConfigManager.Instance.GetConfig<AllianceTechConfig>(newId);
        // Overwrites only a type that is already in the map; a type not yet present is not added.
        if (allianceTech.ContainsKey(config.type))
        {
            allianceTech[config.type] = config.param;
        }
    }

    /// <summary>
    /// 有科技升级时回复
    /// </summary>
    public void RequsetAllianceTech(int allianceScore, int voteType, List<OneTechInfo> techList, int techUpId, int techUpTimer, int resType)
    {
        DatabaseManager.PlayerDatabase.SetProperty_Ext(eProperty.AllianceCredits, allianceScore);
        // Credits are stored first in every case. When the view is closed and resType is 1, the
        // lists and vote fields are left as they were.
        if (!UIManager.Instance.IsShowView("AllianceTechnologyView")&&resType == 1)
            return;

        Clear();
        #region 排序
        if (!UIManager.Instance.IsShowView("AllianceTechnologyView"))
        {
            UIManager.Instance.ShowView("AllianceTechnologyView");
            UIManager.Instance.HideView("AllianceManageView");
        }
        currentVoteTechType = voteType;
        currentUpdateId = techUpId;
        for (int i = 0; i < techList.Count; i++)
        {
            int id = techList[i].techID;
            AllianceTechConfig config = ConfigManager.Instance.GetConfig<AllianceTechConfig>(id);
            AllianceTechnologyData data = new AllianceTechnologyData(id, config.type, config.level, techList[i].voteNum, config);
            // Split by credits: with allianceScore 500, a tech whose point is 300 is available and
            // one whose point is 800 is locked.
            if (allianceScore >= config.point)
            {
                availableList.Add(data);
            }
            else
            {
                lockList.Add(data);
            }
        }
        availableList.Sort(AllianceTechSort);
        lockList.Sort(AllianceTechSort);
        // orderList now refers to the same list object as availableList. The locked entries are
        // appended to that list, and Clear empties it through either field.
        orderList = availableList;
        orderList.AddRange(lockList);
        #endregion
        Message.instance.Send(8017, orderList, techUpTimer);
    }

    public void UpdateVoteCount(int allianceScore, int voteType, List<OneTechInfo> techList, int techUpId, int techUpTimer)
    {
        DatabaseManager.PlayerDatabase.SetProperty_Ext(eProperty.AllianceCredits, allianceScore);
        currentVoteTechType = voteType;
        currentUpdateId = techUpId;
        Dictionary<int, AllianceTechnologyData> dict = new Dictionary<int, AllianceTechnologyData>();
        for (int i = 0; i < techList.Count; i++)
        {
            AllianceTechConfig config = ConfigManager.Instance.GetConfig<AllianceTechConfig>(techList[i].techID);
            // Keeps the first tech listed for each type; later techs with the same type are
            // skipped.
            if (!dict.ContainsKey(config.type))
                dict.Add(config.type, new AllianceTechnologyData(techList[i].techID, config.type, config.level, techList[i].voteNum,config));
        }
        Message.instance.Send(8019, dict, techUpTimer);
    }

    /// <summary>
    /// 获取联盟科技参数
    /// </summary>
    /// <param name="type"></param>
    public float GetTechParam(AllianceTechType type)
    {
        // A type with no entry reads as 0 instead of throwing.
        float param = 0;
        if(allianceTech.ContainsKey((int)type))
        {
            param = allianceTech[(int)type];
        }
        return param;
    }

    /// <summary>
    /// Checks linearly against the five attack types in soldierAtk; IsSoldierHp does the same with
    /// soldierHp.
    /// </summary>
    public bool IsSoldierAtk(int type)
    {
        bool isSoldierAtk = false;
        for (int i = 0; i < soldierAtk.Length; i++)
        {
            if (type == (int)soldierAtk[i])
            {
                isSoldierAtk = true;
                break;
            }
        }
        return isSoldierAtk;
    }

    public bool IsSoldierHp(int type)
    {
        bool isSoldierHp = false;
        for (int i = 0; i < soldierHp.Length; i++)
        {
            if (type == (int)soldierHp[i])
            {
                isSoldierHp = true;
                break;
            }
        }
        return isSoldierHp;
    }

    public void Clear()
    {
        currentUpdateId = 0;
        currentVoteTechType = 0;
        orderList.Clear();
        availableList.Clear();
        lockList.Clear();
    }

    //退出工会的时候清除联盟科技数据
    public void QuitAllianceClearData()
    {
        // Clears only the effect map; the sorted lists and vote fields are reset by Clear.
        allianceTech.Clear();
    }

    /// <summary>
    /// Searches the list built by the last RequsetAllianceTech and returns the first entry of that
    /// type, or null.
    /// </summary>
    public AllianceTechnologyData GetAllianceTechDataByType(int type)
    {
        AllianceTechnologyData data = null;
        for (int i = 0; i < orderList.Count; i++)
        {
            if(orderList[i].type == type)
            {
                data = orderList[i];
                break;
            }
        }
        return data;
    }

    /// <summary>
    /// Null entries sort after non-null ones, and the rest order ascending by config.order.
    /// List.Sort is not stable, so entries with equal order may not keep their input order.
    /// </summary>
    private static int AllianceTechSort(AllianceTechnologyData a, AllianceTechnologyData b)
    {
        if (a == null)
        {
            if (b == null)
                return 0;
            else return 1;
        }
        if (b == null)
        {
            return -1;
        }
        if (a.config.order > b.config.order)
        {
            return 1;
        }
        if (a.config.order < b.config.order)
        {
            return -1;
        }
        return 0;
    }
}
