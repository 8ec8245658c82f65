using System;
using System.Collections.Generic;
using Dragon;

/// <summary>
/// Battle reports: the reports of each category (listWarInfoSort) as the lists load them, the
/// category open, the unread count of each category, the reports and scout reports ticked for
/// deletion, and where the report views were opened from.
/// </summary>
public class WarInfoDatabase
{
    public Dictionary<WarInfoSortType, List<WarInfoData>> listWarInfoSort;
    public Dictionary<WarInfoSortType, int> UnReadNumsDictionary;
    public List<WarInfoData> listWarInfo;
    public List<long> selectedIdList;
    public List<byte[]> investigationList;

    public WarInfoSortType currentSortType;
    public bool isOpenDeleteView;
    public bool isRequireWarInfo;
    public bool isOpenFromChat;
    public int wainfoItemIndex;

    /// <summary>
    /// How many reports the last page brought.
    /// </summary>
    public int MessageNum;

    public WarInfoDetailView_ResistRewardInfo currentResistInfo;

    public WarInfoDatabase()
    {
        listWarInfoSort = new Dictionary<WarInfoSortType, List<WarInfoData>>();
        UnReadNumsDictionary = new Dictionary<WarInfoSortType, int>();
        listWarInfo = new List<WarInfoData>();
        selectedIdList = new List<long>();
        investigationList = new List<byte[]>();
        ResetUnread();
    }

    /// <summary>
    /// Gives a report its list and detail titles by its type.
    /// </summary>
    public void SetWarInfoNames(WarInfoData data)
    {
        string key = "WarInfo_" + data.Type;
        string name = LanguageManager.Instance.GetLanguage(key);
        data.SetWarInfoNames(name, name);
    }

    /// <summary>
    /// The answer to the report overview (2523): each category with its newest report and its
    /// unread count; WarInfoView draws them.
    /// </summary>
    public void SetWarInfoTypes(MsgWarReportTypeRes res)
    {
        listWarInfoSort.Clear();
        ResetUnread();
        foreach (MsgWarReportListRes type in res.types)
        {
            UnReadNumsDictionary[(WarInfoSortType)type.type] = type.unread;
            AddWarInfos(type);
        }
        Message.instance.Send(MessageID.INFORMATION_LIST);
    }

    /// <summary>A page of a category's reports (2524); WarInfoListView draws them.</summary>
    public void SetWarInfoList(MsgWarReportListRes res)
    {
        MessageNum = res.list.Count;
        AddWarInfos(res);
        Message.instance.Send(MessageID.WAR_LISTINFO);
    }

    /// <summary>Reports deleted (2525): out of their category and the list shown.</summary>
    public void DeleteWarInfos(WarReportDelRes res)
    {
        List<WarInfoData> list;
        if (listWarInfoSort.TryGetValue((WarInfoSortType)res.type, out list))
        {
            list.RemoveAll(data => res.ids.Contains(data.LongId));
            if (list.Count == 0)
            {
                listWarInfoSort.Remove((WarInfoSortType)res.type);
            }
        }
        listWarInfo.RemoveAll(data => res.ids.Contains(data.LongId));
        Message.instance.Send(global::Command.Chat_View_Del_SC);
        Message.instance.Send(MessageID.WAR_LISTINFO);
    }

    private void AddWarInfos(MsgWarReportListRes res)
    {
        WarInfoSortType sort = (WarInfoSortType)res.type;
        List<WarInfoData> list;
        if (!listWarInfoSort.TryGetValue(sort, out list))
        {
            list = new List<WarInfoData>();
            listWarInfoSort[sort] = list;
        }
        foreach (MsgWarReportInfo info in res.list)
        {
            if (list.Exists(data => data.LongId == info.@base.key))
            {
                continue;
            }
            WarInfoData data = ToWarInfo(info, sort);
            list.Add(data);
            listWarInfo.Add(data);
        }
    }

    /// <summary>
    /// A report as the views read it: a gathering, a resource transport, a monster beaten, or a fight
    /// with a lord (fightResult: the attacker won).
    /// </summary>
    private WarInfoData ToWarInfo(MsgWarReportInfo info, WarInfoSortType sort)
    {
        WarReport r = info.report;
        WarInfoType type = (WarInfoType)r.type;
        WarInfoData data = new WarInfoData(info.@base.key.ToString(), info.battle_id, info.@base, type, DatabaseManager.SysTime - info.@base.warTime, info.x, info.y, sort);
        bool isAttacker = r.attacker != null && r.attacker.uid == DatabaseManager.PlayerDatabase.Player.uid;
        if (type == WarInfoType.ResourceCollection)
        {
            data.InitResourceCollection(r.resource_level, (eProperty)r.resource_type, r.resource_num, r.carry_num);
        }
        else if (type == WarInfoType.ResourceTransport)
        {
            // The resources sent are the report's cost (eProperty: gold, wood, stone, iron ore).
            Dictionary<int, int> sent = new Dictionary<int, int>();
            foreach (FinanceInfo f in r.cost != null ? r.cost.finance : new List<FinanceInfo>()) sent[f.type] = f.value;
            data.InitResourceTransport(r.attacker.uid, r.defencer.uid, r.attacker.icon, r.defencer.icon, sent.GetValueOrDefault(1), sent.GetValueOrDefault(2), sent.GetValueOrDefault(3), sent.GetValueOrDefault(4), GameUtils.BytesToString(r.attacker.nickname), GameUtils.BytesToString(r.defencer.nickname));
        }
        else if (type == WarInfoType.Trade)
        {
            // The trade's basic income, its additional revenue and what befell the caravan on its way (market_base).
            MarketAllWin m = r.market_base ?? new MarketAllWin();
            List<TradeInfo> events = m.list.ConvertAll(e => new TradeInfo((TradeEventType)e.@event, GameUtils.BytesToString(e.nickname), e.gold, e.wood, e.stone, e.steel));
            data.InitTrade(m.@base, m.gold, m.wood, m.stone, m.steel, events);
        }
        else if (type == WarInfoType.MonsterCombat)
        {
            MonsterConfig monster = ConfigManager.Instance.GetConfig<MonsterConfig>(r.monster_id);
            List<PlayerInfo> monsters = new List<PlayerInfo> { new PlayerInfo(monster.level, new List<int>(), new Dictionary<int, List<float>>(), 340, info.x, info.y) };
            data.InitMonsterCombat(monster, LanguageManager.Instance.GetLanguage(monster.name.ToString()), r.fightResult, r.firstKill, new List<ItemRewardInfo>(), Sides(r.attacker, r.attackerArmy), monsters, r.forgvalue, new Dictionary<ItemConfig, int>(), new Dictionary<MaterialConfig, int>(), new Dictionary<PropertyConfig, int>());
        }
        else
        {
            List<PlayerInfo> defencers = Sides(r.defencer, r.defencerArmy);
            // A defence report with drawReward 1 holds diamonds (its add) to claim.
            FinanceInfo resist = r.add != null ? r.add.finance.Find(f => f.type == (int)eProperty.Currency) : null;
            data.InitPVPCommon(isAttacker, r.fightResult == isAttacker, r.drawReward == 1, resist != null ? resist.value : 0, Sides(r.attacker, r.attackerArmy), defencers, false);
            data.InitPVPPlayerCombat(new Dictionary<eProperty, int>(), (int)r.reward_rate, r.attacker != null ? r.attacker.uid : 0, r.defencer != null ? r.defencer.uid : 0, r.defencer != null ? r.defencer.icon : 0, info.x, info.y, defencers);
        }
        SetWarInfoNames(data);
        return data;
    }

    /// <summary>
    /// A side of a fight as the detail rows read it: the lord, where his castle is (and on which
    /// server), his soldiers sent, dead, wounded (none revived); each kind's numbers and bonuses by
    /// army id.
    /// </summary>
    private static List<PlayerInfo> Sides(WarPlayer player, List<ArmyStatus> army)
    {
        List<PlayerInfo> sides = new List<PlayerInfo>();
        if (player == null)
        {
            return sides;
        }
        List<int> status = new List<int> { 0, 0, 0, 0 };
        Dictionary<int, List<float>> armyList = new Dictionary<int, List<float>>();
        foreach (ArmyStatus a in army)
        {
            status[0] += a.sendNum;
            status[1] += a.deadNum;
            status[2] += a.hurtNum;
            armyList[a.armyID] = new List<float> { a.sendNum, a.deadNum, a.hurtNum, a.liveNum, a.atk_add, a.hp_add };
        }
        int x = player.pos != null ? player.pos.x : 0, y = player.pos != null ? player.pos.y : 0;
        sides.Add(new PlayerInfo(player.uid, false, player.icon, GameUtils.BytesToString(player.gcname), GameUtils.BytesToString(player.nickname), 0, x, y, status, armyList, 340, player.pos != null ? player.pos.zoneid : 0, 0));
        return sides;
    }

    /// <summary>
    /// True when the report still holds a reward that deleting it would lose: a diamond-resist
    /// reward, or (for a report opened from its collection) items to collect.
    /// </summary>
    public bool ReturnInfo(WarInfoData data, bool isCollection)
    {
        if (data == null)
        {
            return false;
        }
        return data.IsResistReward || (isCollection && data.itemList.Count > 0);
    }

    /// <summary>
    /// All reports of a category were deleted.
    /// </summary>
    public void RemoveWarInfoType(int type)
    {
        WarInfoSortType sortType = (WarInfoSortType)type;
        listWarInfoSort.Remove(sortType);
        UnReadNumsDictionary[sortType] = 0;
    }

    /// <summary>
    /// Forgets the reports of the list shown and the ticks.
    /// </summary>
    public void ClearWarinfoData()
    {
        listWarInfo.Clear();
        selectedIdList.Clear();
        investigationList.Clear();
        isOpenDeleteView = false;
    }

    public void Clear()
    {
        listWarInfoSort.Clear();
        ClearWarinfoData();
        ResetUnread();
        isRequireWarInfo = false;
        isOpenFromChat = false;
        wainfoItemIndex = 0;
        MessageNum = 0;
        currentResistInfo = null;
    }

    private void ResetUnread()
    {
        foreach (WarInfoSortType type in Enum.GetValues(typeof(WarInfoSortType)))
        {
            UnReadNumsDictionary[type] = 0;
        }
    }
}
