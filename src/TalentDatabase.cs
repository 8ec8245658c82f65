/*
 * Holds the talent config table and the player's current and other talent lists, and answers
 * lookups over them. TalentType collects talent ids as constants. TalentDatabase loads
 * PlayerTalentConfig once in its constructor. It finds the talent at a level by a first-match
 * scan, tests whether an id is in nowTalents, and reads config parameters by index, falling back
 * to 0.
 */
using UnityEngine;
using System.Collections.Generic;
using Dragon;

public class TalentType
{
    public const int talent5_1 = 1080001;
    public const int talent5_2 = 1080002;
    public const int talent5_3 = 1080003;
    public const int talent15_1 = 1080004;
    public const int talent15_2 = 1080005;
    public const int talent15_3 = 1080006;
    public const int talent25_1 = 1080007;
    public const int talent25_2 = 1080008;
    public const int talent25_3 = 1080009;
    public const int talent35_1 = 1080010;
    public const int talent35_2 = 1080011;
    public const int talent35_3 = 1080012;
    public const int talent45_1 = 1080013;
    public const int talent45_2 = 1080014;
    public const int talent45_3 = 1080015;
    public const int talent55_1 = 1080016;
    public const int talent55_2 = 1080017;
    public const int talent55_3 = 1080018;
}

public class TalentDatabase
{
    public Dictionary<int,PlayerTalentConfig> TalentConfig;		//新科技xmldic
    public int currentUseTalent;
    public bool isShowFullTalent = true;
    public List<TalentStatus> nowTalents = new List<TalentStatus>();
    public List<TalentStatus> otherTalents = new List<TalentStatus>();
    public List<TalentStatus> otherTalentsList;

    public TalentDatabase()
    {
        TalentConfig = ConfigManager.Instance.GetConfigs<PlayerTalentConfig>();
    }

    //获取当前天赋树的天赋
    public int GetNowTalent(int talentLevel)
    {
        // Returns the talent of the first entry at that level, or 0 when none matches.
        int targetLength = nowTalents.Count;
        if (targetLength > 0)
        {
            for (int i = 0; i < targetLength; i++)
            {
                if (nowTalents[i].level == talentLevel)
                {
                    return nowTalents[i].talent;
                }
            }
        }
        return 0;
    }
    //获取其他天赋树的天赋
    public int GetOtherTalent(int talentLevel)
    {
        // Reads otherTalentsList, not otherTalents. It has no initializer, so it must be assigned
        // before this call.
        int targetLength = otherTalentsList.Count;
        if (targetLength > 0)
        {
            for (int i = 0; i < targetLength; i++)
            {
                if (otherTalentsList[i].level == talentLevel)
                {
                    return otherTalentsList[i].talent;
                }
            }
        }
        return 0;
    }

    //根据天赋id获取天赋信息
    public PlayerTalentConfig GetTalentConfig(int id)
    {
        PlayerTalentConfig tem;
        // TryGetValue leaves tem null for an unknown id.
        TalentConfig.TryGetValue(id, out tem);
        return tem;
    }

    //天赋是否激活
    public bool IsTalentActive(int id)
    {
        // Scans nowTalents only; the other talent lists are not consulted.
        int nowTalentsLength = nowTalents.Count;
        if (nowTalentsLength <= 0)
        {
            return false;
        }
        for (int i = 0; i < nowTalentsLength; i++)
        {
            if (nowTalents[i].talent == id)
            {
                return true;
            }
        }
        return false;
    }

    //获取天赋参数
    public float GetTalentParameter(int id, int index = 0)
    {
        // An unknown id returns 0 silently, while a known id with too few parameters logs an error
        // and also returns 0. For example, parameters [5, 10] with index 2 log and give 0.
        float value = 0;
        if (TalentConfig.ContainsKey(id))
        {
            List<float> parameter = TalentConfig[id].parameter;
            if (parameter.Count > index)
            {
                value = parameter[index];
            }
            else
            {
                Debuger.LogError("需要获取的天赋参数下标越界，id ===>" + id);
            }
        }
        return value;
    }
}
