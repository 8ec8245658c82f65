/*
 * Builds and keeps the current mass state from server data and updates the views that show it.
 * RequsetAssistance passes the server's gather status to WrapMassData, which turns the captain and
 * each partner into AssistanceInfo entries through WrapSoldierInfo, totals the soldiers and siege
 * units, and stores the result as currentData; a reinforcement message then carries it.
 * RepatriateAssistance takes one member out of currentData and lowers its counters, and Dissolve
 * shows a notice, drops currentData and switches views. Apart from that, armyNumDic keeps a
 * soldier count and a siege count for each march id, set by SetArmyNum and read by GetArmyNum and
 * HasMarchId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dragon;
using UnityEngine;


public class MassDatabase
{
    /// <summary>
    /// 当前军团数据
    /// </summary>
    public MassData currentData = null;
    /// <summary>
    /// 是否从联盟中发布集结数据
    /// </summary>
    public bool isOpenFromAlliance = false;
    /// <summary>
    /// Maps a march id to a two-item list: soldier count at index 0, siege count at index 1.
    /// </summary>
    private Dictionary<string, List<int>> armyNumDic;

    public MassDatabase()
    {
        armyNumDic = new Dictionary<string, List<int>>();
    }

    /// <summary>
    /// 请求军团援助的数据，并生成军团数据，刷新界面
    /// </summary>
    public void RequsetAssistance(GatherStatusRes res)
    {
        bool chatIsOpen = false;
        // currentData is replaced completely by the new status before any view reacts.
        WrapMassData(res.gather, res.partner, res.max, res.maxTeam, res.need, res.last, res.akttype,res.maxmachine);
        res = null;
        // MassView opens only when MassInfoView is not showing; the military info and chat views
        // are then hidden and their link entries removed.
        if (!UIManager.Instance.IsShowView("MassInfoView"))
            UIManager.Instance.ShowView("MassView", new object[] { chatIsOpen });

        if (UIManager.Instance.IsShowView("MilitaryInfoView"))
        {
            UIManager.Instance.HideView("MilitaryInfoView");
            UIManager.Instance.RemoveLinkContentByName("MilitaryInfoView");
        }

        if (UIManager.Instance.IsShowView("ChatView"))
        {
            UIManager.Instance.HideView("ChatView");
            UIManager.Instance.RemoveLinkContentByName("ChatView");
            chatIsOpen = true;
        }

        Message.instance.Send((int)MessageID.MilitaryReinforcement , new object[] { currentData });
    }

    /// <summary>
    /// 撤军
    /// </summary>
    /// <param name="partId"></param>
    public void RepatriateAssistance(byte[] partId)
    {
        if (currentData == null)
            return;
        
        List<AssistanceInfo> infoList = currentData.AssistanceList;
        int armyCount = 0;
        for (int i = 0; i < infoList.Count; i++)
        {
            // Queue ids are byte arrays, so they are compared by their GameUtils hash codes
            // instead of by reference.
            if (GameUtils.GetHashCode(infoList[i].queueId) == GameUtils.GetHashCode(partId))
            {
                armyCount = infoList[i].armyCount;
                // Only the first match is removed, and the loop stops there. Member count, team
                // count and the army total each drop for it, and the update is broadcast. With no
                // match, nothing changes.
                infoList.Remove(infoList[i]);
                currentData.MemberNum--;
                currentData.SendTeamNum--;
                currentData.ArmyCurrent -= armyCount;
                Message.instance.Send((int)MessageID.MilitaryReinforcement, new object[] { currentData });
                break;
            }
        }
        // The detail view is hidden even when no member matched.
        if (UIManager.Instance.IsShowView("MassDetailView"))
        {
            UIManager.Instance.HideView("MassDetailView");
        }
    }

    /// <summary>
    /// 解散军团
    /// </summary>
    public void Dissolve()
    {
        // currentData must still be set here, because the notice reads its names before the
        // reference is cleared.
        UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("MassDismissSuccessTip"), currentData.GcName, currentData.PlayerName), 260);
        currentData = null;
        if (UIManager.Instance.IsShowView("MassView"))
        {
            UIManager.Instance.HideView("MassView");
            UIManager.Instance.ShowView("MainUIView");
        }
        else if (UIManager.Instance.IsShowView("MassDetailView"))
        {
            UIManager.Instance.HideView("MassDetailView");
            UIManager.Instance.ShowView("MassInfoView");
        }
    }

    /// <summary>
    /// 接收军团解散广播
    /// </summary>
    /// <param name="gcName">军团名</param>
    /// <param name="playerName">队长名</param>
    public void BroadcastDissolve(byte[] gcName, byte[] playerName)
    {
        string gcname = GameUtils.BytesToString(gcName);
        string playername = GameUtils.BytesToString(playerName);
        UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("MassDismissSuccessTip"), gcname, playername), 260);
    }

    public void SetArmyNum(string gfbId, int num, int siegenum, bool isOver)
    {
        // A finished march is removed from the map; otherwise its counts are overwritten with a
        // new list.
        if (isOver)
        {
            armyNumDic.Remove(gfbId);
            return;
        }
        List<int> number = new List<int>();
        number.Add(num);
        number.Add(siegenum);
        armyNumDic[gfbId] = number;
    }
    /// <summary>
    /// 得到军营数
    /// </summary>
    /// <param name="gfbId">部队id</param>
    /// <param name="index">0表示人数，1表示车队</param>
    /// <returns></returns>
    public int GetArmyNum(string gfbId , int index)
    {
        List<int> number;
        armyNumDic.TryGetValue(gfbId, out number);
        // Returns 0 for an unknown march id or for an index past the stored counts.
        if (number != null && number.Count > index)
        {
            return number[index];
        }
        return 0;
    }

    public bool HasMarchId(string gfbId)
    {
        return armyNumDic.ContainsKey(gfbId);
    }

    public void Clear()
    {
    }

    /// <summary>
    /// 包装军团自身援助数据
    /// </summary>
    private void WrapMassData(GatherMarch captain, List<GatherMarch> partners, int soldierLimit, int memberLimit, int currentDuration, int lastDuration, int gathType, int maxMachine)
    {
        long playerId = DatabaseManager.PlayerDatabase.Player.uid;
        byte[] mId = captain.user.key;
        bool isCaptain = (playerId == captain.user.uid);
        long cId = captain.user.uid;
        int cIcon = captain.user.icon;
        string gcName = GameUtils.BytesToString(captain.user.gname);
        string pName = GameUtils.BytesToString(captain.user.nickname);
        // The captain's own entry makes one team, and each partner adds one more.
        int teamNum = 1 + partners.Count;
        int memberNum = memberLimit;
        int lastDura = lastDuration;
        int currentDura = currentDuration;
        int curArmy = 0;
        int armyLimit = soldierLimit;
        int mineNum = 0;
        int squardindex = 1;   //自有队伍数排序，默认为1
        int siegeNum = 0;      //攻城机械数
        List<AssistanceInfo> assistance = new List<AssistanceInfo>();
        // The captain's entry is always first in the list, and curArmy collects each member's
        // soldier count through the ref argument.
        assistance.Add(WrapSoldierInfo(captain, ref curArmy));  //作为军团队长先加进一条

        for (int i = 0; i < partners.Count; i++)
        {
            // mineNum counts only partner entries owned by the player; the captain's entry is not
            // counted.
            if (playerId == partners[i].user.uid)
            {
                mineNum++;
            }
            assistance.Add(WrapSoldierInfo(partners[i], ref curArmy));
            for (int j = partners[i].user.soldier.Count, x = 0; x < j; x++)
            {
                // Siege units are counted from the soldiers' own armyType above 300, while
                // WrapSoldierInfo counts soldiers by the config type below 300, so a type of
                // exactly 300 lands in neither total. Example: a captain with 500 soldiers of
                // types below 300 and one partner with 300 such soldiers plus 2 units of a type
                // above 300 gives curArmy 800, siegeNum 2 and teamNum 2.
                if (partners[i].user.soldier[x].armyType > 300)
                {
                    siegeNum += partners[i].user.soldier[x].armyNum;
                }
            }
        }
        for (int i = captain.user.soldier.Count, x = 0; x < i; x++)
        {
            if (captain.user.soldier[x].armyType > 300)
            {
                siegeNum += captain.user.soldier[x].armyNum;
            }
        }
        currentData = new MassData(mId, cId, cIcon, isCaptain, captain.user.x, captain.user.y, gcName, pName, mineNum, squardindex, teamNum, memberNum, lastDura, currentDura, curArmy, armyLimit, assistance, gathType, maxMachine, siegeNum);
    }

    /// <summary>
    /// 包装军团成员数据（带兵梯队）
    /// </summary>
    /// <param name="gather">驻守节点</param>
    /// <param name="armyCurrent">军队总数</param>
    /// <returns></returns>
    private AssistanceInfo WrapSoldierInfo(GatherMarch gather, ref int armyCurrent)
    {
        byte[] repId = gather.user.key;
        long id = gather.user.uid;
        int icon = gather.user.icon;
        int x = gather.user.x;
        int y = gather.user.y;
        string gcName = GameUtils.BytesToString(gather.user.gname);
        string pName = GameUtils.BytesToString(gather.user.nickname);
        // The server status value is cast directly to the AssistanceStyle enum.
        AssistanceStyle style = (AssistanceStyle)gather.status;
        int soldierNum = 0;
        List<List<SoldierDetail>> details = new List<List<SoldierDetail>>();
        List<BattleSoldier> bsList = gather.user.soldier;
        List<SoldierDetail> items = new List<SoldierDetail>();

        for (int i = 0; i < bsList.Count; i++)
        {
            // Each soldier stack is looked up by armyID in the army config table.
            ArmyConfig conf = DatabaseManager.ArmyDatabase.ArmyConfigs[bsList[i].armyID];
            // Only config types below 300 count toward this member's soldier total; every stack,
            // siege included, still goes into the detail lists.
            if (conf.armyType < 300)
            {
                soldierNum += bsList[i].armyNum;
            }
            if (items.Count == bsList.Count)
            {
                details.Add(items);
                items = new List<SoldierDetail>();
                items.Add(new SoldierDetail(conf, bsList[i].armyNum));
            }
            else
            {
                items.Add(new SoldierDetail(conf, bsList[i].armyNum));
            }
        }
        details.Add(items);

        // The member's total is added to the running army count that the caller passed in.
        armyCurrent += soldierNum;
        AssistanceInfo assistance = new AssistanceInfo(repId, id, icon, gcName, pName, style, soldierNum, details, x, y);
        return assistance;
    }
}
