using System;

/// <summary>
/// Cooldown record of one lord skill: when its effect ends (conTime) and when it can be used again
/// (coolDownTime), both in server time.
/// </summary>
public class SkillCooldownItem
{
    public int skillType;
    public DateTime conTime;
    public DateTime coolDownTime;
}
