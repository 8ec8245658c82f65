/*
 * Stores the player's VIP level, experience, expiry time and login-day count, and reads per-level
 * bonus values from the config dictionary passed to the constructor. Membership depends only on
 * the expiry time compared with DatabaseManager.SysTime, not on the level. SetVipDatabase and
 * SetEndTime send two refresh messages. UpdateVipLevelAndExp sends none and leaves today's and
 * next day's experience unchanged.
 */
using UnityEngine;
using System.Collections.Generic;
using Dragon;
/// <summary>
/// VIP数据
/// </summary>
public class VIPDatabase
{
	private int vipLevel;
	private int vipExp;
	/// <summary>
	/// Zero means not a member; otherwise it is compared directly against DatabaseManager.SysTime.
	/// </summary>
	private int endTime;
	private int loginDays;
    private int todayExp;
    private int nextDayExp;

    /// <summary>
    /// When true, SetVipDatabase will not open the recharge panel.
    /// </summary>
    public bool isFresh;

    private Dictionary<int, VIPConfig> vipConfigs;

    public VIPDatabase(Dictionary<int, VIPConfig> vipConfigs)
    {
        this.vipConfigs = vipConfigs;
    }

    /// <summary>
    /// 网络协议数据储存
    /// </summary>
    /// <param name="vipLevel">VIP等级</param>
    /// <param name="vipExp">VIP经验</param>
    /// <param name="endTime">VIP结束时间</param>
    /// <param name="isShowChargePanel">是否需要弹出充值面板</param>
    public void SetVipDatabase(int vipLevel, int vipExp, int endTime, bool isShowChargePanel, int loginDays)
    {
        this.vipLevel = vipLevel;
        this.vipExp = vipExp;
        this.endTime = endTime;
        this.loginDays = loginDays;
        // Daily experience starts at 120 and rises 20 per login day up to day 60. For example, 10
        // days gives 320 and 60 days gives 1320. Past day 60 it stays at the 1320 default, so
        // there is no jump at the cap.
        todayExp = 1320;
        if (loginDays <= 60)
        {
            todayExp = 120 + loginDays * 20;
        }
        nextDayExp = 1320;
        // Same formula applied to the next day; 59 login days gives 1320 here.
        if (loginDays + 1 <= 60)
        {
            nextDayExp = 120 + (loginDays + 1) * 20;
        }

        if (isShowChargePanel)
        {
            // The recharge panel opens only if the caller asked for it, no guide is running and
            // isFresh is false.
            if (!GuideManager.instance.IsGuide && !isFresh)
            {
                DatabaseManager.RechargeDatabase.ShowRecharge();
            }
        }

        Message.instance.Send((int)MessageID.MESSAGE_REFRESH_VIP_TEXT_CONTENT);
        Message.instance.Send((int)MessageID.MESSAGE_REFRESH_VIP_BUTTON_CONTENT);
    }

    public void UpdateVipLevelAndExp(int vipLevel,int vipExp, int loginDays)
    {
        this.vipLevel = vipLevel;
        this.vipExp = vipExp;
        this.loginDays = loginDays;
    }

    /// <summary>
    /// 获取当前VIP的具体加成数值
    /// </summary>
    /// <param name="config"></param>
    /// <returns></returns>
    public bool GetCurrentVipConfig(out VIPConfig config)
    {
        // Membership is returned separately from the config. A config can be returned while
        // expired, and true can come with a null config when the level has no entry.
        bool IsVip = IsVipMember();
        config = null;
        if (vipConfigs.ContainsKey(vipLevel))
        {
            config = vipConfigs[vipLevel];
        }
		return IsVip;
    }

    public float GetCurrentVipAdd(VipSkillType type)
    {
        float result = 0f;
        // Non-members get 0, and so do skill types with no matching case.
        if (!IsVipMember()) {
			return result;
		}
        VIPConfig data;
        if (GetCurrentVipConfig(out data) && data != null)
        {
            switch (type)
            {
                case VipSkillType.HP:
                    result = data.hpAdd;
                    break;
                case VipSkillType.ATK:
                    result = data.atkAdd;
                    break;
                case VipSkillType.Building:
                    result = data.buildingAdd;
                    break;
                case VipSkillType.Collect:
                    result = data.collectAdd;
                    break;
                case VipSkillType.Output:
                    result = data.outputAdd;
                    break;
                case VipSkillType.PveSpeed:
                    result = data.pveSpeedAdd;
                    break;
                case VipSkillType.Speed:
                    result = data.speedAdd;
                    break;
                case VipSkillType.Team:
                    result = data.teamAdd;
                    break;
                case VipSkillType.FreeFarmer:
                    result = data.freeFarmer;
                    break;
                default:
                    break;
            }
        }

        return result;
    }

    public bool IsVipMember()
    {
        bool isVipMember = false;
        int time = DatabaseManager.SysTime;
        // The check is inclusive: at a time equal to endTime the player still counts as a member.
        if (endTime != 0 && time <= endTime)
        {
            isVipMember = true;
        }
        return isVipMember;
    }

	public VIPConfig GetVipConfigById(int id)
    {
        VIPConfig result = null;
        if (vipConfigs.ContainsKey(id))
        {
            result = vipConfigs[id];
        }
        return result;
    }

    public int GetCurrentVipLevel()
    {
        return vipLevel;
    }

    public int GetCurrentVipExp()
    {
        return vipExp;
    }

    public int GetEndTime()
    {
        return endTime;
    }

    public void SetEndTime(int time)
    {
        endTime = time;
		Message.instance.Send((int)MessageID.MESSAGE_REFRESH_VIP_TEXT_CONTENT);
        Message.instance.Send((int)MessageID.MESSAGE_REFRESH_VIP_BUTTON_CONTENT);
    }

    public int GetLoginDays()
    {
        return loginDays;
    }

    public int GetTodayExp()
    {
        return todayExp;
    }

    public int GetNextDayExp()
    {
        return nextDayExp;
    }
}
