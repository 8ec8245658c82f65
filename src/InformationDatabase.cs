/*
 * Holds the client lists behind three message tabs: spy reports, system mail and hospital death
 * notices, each with an unread count. The Set methods turn server records into view data, and the
 * Read, Remove and Delete methods update single entries. Most changes write the count to a
 * TrackPointDatabase badge and send a refresh message for the views. System mail is kept both in a
 * list and in a dictionary keyed by the id's string form, which SetSystemInfo uses to skip mail it
 * already has.
 */
using System;
using System.Collections.Generic;
using Debugger = Debuger;
using UnityEngine;
using Dragon;

public class InformationDatabase
{
	private List<SpyInfoData> spyInfos;
	private int unReadSpyInfoNum;
    private List<SystemInfoData> systemInfos;
    private Dictionary<string, SystemInfoData> dictSystemInfos;
	private int unReadSystemInfoNum;
    private List<HospitalInfoData> hospitalInfos;
    private int unReadHospitalInfoNum;
	public List<byte[]> selectedIdList;
	public List<UserChatTwoSidesUid> infoSelectedIdList;
	public List<string> infoSelecteIdList;
    public List<byte[]> allianceInviteList;
	public bool isSelected;
	public bool isCanDrag = true;

	public InformationDatabase()
	{
        spyInfos = new List<SpyInfoData>();
        systemInfos = new List<SystemInfoData>();
        dictSystemInfos = new Dictionary<string, SystemInfoData>();
        hospitalInfos = new List<HospitalInfoData>();
        selectedIdList = new List<byte[]>();
		infoSelectedIdList = new List<UserChatTwoSidesUid>();
		infoSelecteIdList = new List<string>();
        allianceInviteList = new List<byte[]>();
	}

	public int UnReadSpyInfoNum
	{
		get { return unReadSpyInfoNum; }
	}

	// 设置间谍信息
	public void SetSpyInfos(List<SpyInfo> data)
	{
		spyInfos.Clear();

		int length = data.Count;
		for (int i = 0; i < length; i++)
		{
			spyInfos.Add(new SpyInfoData(data[i]));
		}

		// Sorted newest first; the unread count is taken from the raw server list, so the order
		// does not affect it.
		spyInfos.Sort(SpyInfoSort);

		unReadSpyInfoNum = 0;

		for (int i = 0; i < length; i++)
		{
			unReadSpyInfoNum += data[i].is_read ? 0 : 1;
		}

		DatabaseManager.TrackPointDatabase.SetPoint(ePointType.Investigation, unReadSpyInfoNum);
		Message.instance.Send(MessageID.RefreshSpyInfo);
	}

	public List<SpyInfoData> SpyInfos
	{
		get { return spyInfos; }
	}

	/// <summary>
	/// Removes the first entry with the id and lowers the unread count if that entry was unread.
	/// The badge and refresh messages go out even when nothing matched, and an emptied list
	/// switches from the investigation view to the war info list.
	/// </summary>
	public void RemoveSpyInfo(string id)
	{
		int length = spyInfos.Count;

		for (int i = 0; i < length; i++)
		{
			if (spyInfos[i].id == id)
			{
				if (!spyInfos[i].data.is_read)
				{
					unReadSpyInfoNum--;
				}

				spyInfos.RemoveAt(i);

				break;
			}
		}

		if (spyInfos.Count == 0)
		{
			if (UIManager.Instance.IsShowView("InvestigationView"))
			{
				UIManager.Instance.HideView("InvestigationView");
			}
			UIManager.Instance.ShowView("WarInfoListView", string.Empty);
		}

		DatabaseManager.TrackPointDatabase.SetPoint(ePointType.Investigation, unReadSpyInfoNum);
		Message.instance.Send(MessageID.RefreshSpyInfo);
		Message.instance.Send(MessageID.DeleteReportInfo);
		Message.instance.Send(MessageID.RefreshWarInfoRedTips);
	}

	/// <summary>
	/// Only the read flag changes; the unread count and badge stay as they are.
	/// </summary>
	public void ReadSpyInfo(string id)
	{
		int length = spyInfos.Count;

		for (int i = 0; i < length; i++)
		{
			if (spyInfos[i].id == id)
			{
				spyInfos[i].data.is_read = true;

				break;
			}
		}
	}

	/// <summary>
	/// Comparator for List.Sort: null entries go last, otherwise newer time_stamp comes first.
	/// </summary>
	private int SpyInfoSort(SpyInfoData a, SpyInfoData b)
	{
		if (a == null)
		{
			if (b == null)
			{
				return 0;
			}

			return 1;
		}

		if (b == null)
		{
			return -1;
		}

		if (a.time_stamp > b.time_stamp)
		{
			return -1;
		}

		if (a.time_stamp < b.time_stamp)
		{
			return 1;
		}

		return 0;
	}

    // 收件箱
    public void SetSystemInfo(List<MailInfo> list, bool isPageRequest)
    {
        // A page request appends to what is loaded; any other call replaces it.
        if (!isPageRequest)
        {
            systemInfos.Clear();
            dictSystemInfos.Clear();
        }

		SystemInfoData data;
		MailInfo mail;
		bool hasNewMail = false;
		unReadSystemInfoNum = 0;
		int length = list.Count;
        if (length > 0)
		{
			for (int i = 0; i < length; i++)
			{
				mail = list[i];
				// Mail whose id is already in the dictionary is skipped, so overlapping pages add
				// nothing twice.
				if (dictSystemInfos.ContainsKey(GameUtils.BytesToString(mail.sMailID)))
				{
					continue;
				}
				hasNewMail = true;
				data = new SystemInfoData();
				data.id = mail.sMailID;
				data.type = mail.nType;
				data.title = GameUtils.BytesToString(mail.sName);
				data.desc = GameUtils.BytesToString(mail.sDescribe);
				data.content = GameUtils.BytesToString(mail.sContent);
				data.name = GameUtils.BytesToString(mail.sSenderName);
				data.icon = mail.nSenderIcon;
				data.time = mail.nSendTime;
				data.timeStr = GameUtils.BytesToString(mail.sSendTime);
				data.reward = mail.tReward;
                data.rank = mail.tRank;
                // arg is copied and the reward moved, then both are taken off the source MailInfo.
                data.arg = new List<byte[]>(mail.arg);
                mail.arg.Clear();
                mail.tReward = null;
                data.isRead = mail.nRead == 1;
                data.isRecv = mail.nGive == 1;
				data.messageId = mail.messageid;
				data.sendUid = mail.llSendUid;

				systemInfos.Add(data);
                dictSystemInfos.Add(GameUtils.BytesToString(data.id), data);
			}

			// The unread count comes from the existing badge value, not from the mails' read
			// flags; it stays 0 when the list is empty.
			unReadSystemInfoNum = DatabaseManager.TrackPointDatabase.GetPoint(ePointType.SystemInfo);
		}
		// Without new mail neither the badge nor the refresh message is touched.
		if (!hasNewMail) {
			return;
		}

        DatabaseManager.TrackPointDatabase.SetPoint(ePointType.SystemInfo, unReadSystemInfoNum);
        Message.instance.Send(MessageID.RefreshSystemInfo, isPageRequest);
    }

	/// <summary>
	/// Each call that finds the id lowers the count by one and writes it to the badge.
	/// </summary>
	public void ReadSystemInfo(string id)
	{
		int length = systemInfos.Count;

		for (int i = 0; i < length; i++)
		{
			if (GameUtils.BytesToString(systemInfos[i].id) == id)
			{
				systemInfos[i].isRead = true;
				DatabaseManager.TrackPointDatabase.SetPoint(ePointType.SystemInfo, unReadSystemInfoNum -= 1);
				break;
			}
		}
	}

	/// <summary>
	/// Matched ids are removed from the working list, so the scan stops once every id is found;
	/// message 2208 goes out per claimed mail. The alert is shown even if nothing matched.
	/// </summary>
	public void RecvSystemInfoReward(List<byte[]> idList)
	{
		List<string> list = GameUtils.ByteListToStringList(idList);
		int length = systemInfos.Count;

		for (int i = 0; i < length; i++)
		{
			if (list.Count > 0)
			{
				if (list.Contains(GameUtils.BytesToString(systemInfos[i].id)))
				{
					systemInfos[i].isRecv = true;
					Message.instance.Send(2208, systemInfos[i]);
					list.Remove(GameUtils.BytesToString(systemInfos[i].id));
				}
			}
			else
			{
				break;
			}
		}

		UIManager.AlertView(LanguageManager.Instance.GetLanguage("ClaimedDailyTask"));
	}

	/// <summary>
	/// The new list is built from a copy so entries can be dropped while the original is scanned.
	/// Each matched id leaves the dictionary and lowers the unread count if unread, but a mail with
	/// an unclaimed reward stays in the list. An empty idList stops the scan at once.
	/// </summary>
	public void DeleteSystemInfo(List<byte[]> idList)
	{
		int length = systemInfos.Count;		
		List<string> list = GameUtils.ByteListToStringList(idList);
        List<SystemInfoData> temp = new List<SystemInfoData>(systemInfos);
        for (int i = 0; i < length; i++)
		{
			if (idList.Count > 0)
			{
				if (list.Contains(GameUtils.BytesToString(systemInfos[i].id)))
				{
					if (!systemInfos[i].isRead)
					{
						unReadSystemInfoNum--;
					}
					list.Remove(GameUtils.BytesToString(systemInfos[i].id));
                    dictSystemInfos.Remove(GameUtils.BytesToString(systemInfos[i].id));
                    if (systemInfos[i].reward == null || systemInfos[i].isRecv)
                    {
                        temp.Remove(systemInfos[i]);
                    }
				}
			}
			else
			{
				break;
			}
		}
        systemInfos = temp;
		DatabaseManager.TrackPointDatabase.SetPoint(ePointType.SystemInfo, unReadSystemInfoNum);
		Message.instance.Send(MessageID.RefreshSystemInfo);
	}

    // 收件箱
    public List<SystemInfoData> SystemInfos
    {
        get { return systemInfos; }
    }

    public Dictionary<string, SystemInfoData> DictSystemInfos
    {
        get { return dictSystemInfos; }
    }

    public int UnReadSystemInfoNum
    {
        get { return unReadSystemInfoNum; }
    }

    /// <summary>
    /// Same ordering as SpyInfoSort, on time.
    /// </summary>
    private int SystemInfoSort(SystemInfoData a, SystemInfoData b)
    {
        if (a == null)
        {
            if (b == null)
            {
                return 0;
            }

            return 1;
        }

        if (b == null)
        {
            return -1;
        }

        if (a.time > b.time)
        {
            return -1;
        }

        if (a.time < b.time)
        {
            return 1;
        }

        return 0;
    }

    // 医疗所阵亡通知
    public void SetHospitalInfo(List<HospitalDead> list)
    {
        // Replaces all notices, copying soldier and arg lists and clearing the source ones. Unread
        // entries are counted from each read flag and the list is sorted newest first. The badge
        // and message are always sent, also for an empty list.
        hospitalInfos.Clear();

        unReadHospitalInfoNum = 0;
        HospitalInfoData data;
        HospitalDead info; int length = list.Count;
        if (length > 0)
        {
            for(int i = 0; i < length; i++)
            {
                info = list[i];
                data = new HospitalInfoData();
                data.id = GameUtils.BytesToString(info.id);
                data.time = info.sendtime;
                data.timeStr = GameUtils.BytesToString(info.sendtimestr);
                data.armyList = new List<HospitalDeadSoldier>(info.list);
                info.list.Clear();
                data.arg = new List<byte[]>(info.arg);
                info.arg.Clear();
                data.isRead = info.read == 1;
                unReadHospitalInfoNum += data.isRead ? 0 : 1;

                hospitalInfos.Add(data);
            }

            hospitalInfos.Sort(HospitalInfoSort);
        }

        DatabaseManager.TrackPointDatabase.SetPoint(ePointType.HospitalInfo, unReadHospitalInfoNum);
        Message.instance.Send(MessageID.RefreshHospitalInfo);
    }

    /// <summary>
    /// Lowers the count once per matching call, like ReadSystemInfo.
    /// </summary>
    public void ReadHospitalInfo(string id)
    {
        int length = hospitalInfos.Count;

        for(int i = 0; i < length; i++)
        {
            if (hospitalInfos[i].id == id)
            {
                hospitalInfos[i].isRead = true;
                DatabaseManager.TrackPointDatabase.SetPoint(ePointType.HospitalInfo, unReadHospitalInfoNum -= 1);
                break;
            }
        }
    }

    /// <summary>
    /// The badge drops only for an unread notice; the views switch back to the list whether or not
    /// the id was found.
    /// </summary>
    public void DeleteHospitalInfo(string id)
    {
        int length = hospitalInfos.Count;
        for(int i = 0; i < length; i++)
        {
            if (hospitalInfos[i].id == id)
            {
                if (!hospitalInfos[i].isRead)
                {
                    DatabaseManager.TrackPointDatabase.SetPoint(ePointType.HospitalInfo, unReadHospitalInfoNum -= 1);
                }
                hospitalInfos.RemoveAt(i);
                break;
            }
        }
        Message.instance.Send(MessageID.RefreshHospitalInfo);
        UIManager.Instance.ShowView("HospitalInfoView");
        UIManager.Instance.HideView("HospitalInfoDetailsView");
    }

    public List<HospitalInfoData> HospitalInfos
    {
        get { return hospitalInfos; }
    }

    public int UnReadHospitalInfoNum
    {
        get { return unReadHospitalInfoNum; }
    }

    /// <summary>
    /// Same ordering as SpyInfoSort, on time.
    /// </summary>
    private int HospitalInfoSort(HospitalInfoData a, HospitalInfoData b)
    {
        if (a == null)
        {
            if (b == null)
            {
                return 0;
            }

            return 1;
        }

        if (b == null)
        {
            return -1;
        }

        if (a.time > b.time)
        {
            return -1;
        }

        if (a.time < b.time)
        {
            return 1;
        }

        return 0;
    }

    /// <summary>
    /// Only the three lists are emptied; unread counts, the mail dictionary and the selection lists
    /// keep their values.
    /// </summary>
    public void Clear()
	{
		spyInfos.Clear();
        systemInfos.Clear();
        hospitalInfos.Clear();
    }
}
