using System;
using System.Collections.Generic;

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
