/*
 * Wraps one level of an upgradeable entry for display: an army unit, a player skill, a wall tech
 * or a regular tech. Each constructor sets techType to mark which config pair is filled, and
 * stores the current config and the unlock flag. It then looks up the next-level config through
 * that config's link id, and the other config pairs stay null.
 */
using UnityEngine;

public class TechnologyData
{
    public TechnologyType techType;
    public ArmyConfig armyConfig;
    public ArmyConfig nextArmyConfig;
    public WallTechConfig wallTechConfig;
    public WallTechConfig nextWallTechConfig;
    public PlayerSkillConfig skillConfig;
    public PlayerSkillConfig nextSkillConfig;
    public TechConfig techConfig;
    public TechConfig nextTechConfig;
    public bool isUnLock;
    public ArmyTechnologyState armyTechState;

    /// <summary>
    /// Only this constructor sets armyTechState; the other three leave it at the enum's default
    /// value.
    /// </summary>
    public TechnologyData(ArmyConfig armyConfig, bool isUnLock, ArmyTechnologyState armyTechState = ArmyTechnologyState.Normal)
    {
        this.techType = TechnologyType.Army;
        this.armyConfig = armyConfig;
        this.isUnLock = isUnLock;
        this.armyTechState = armyTechState;

        // A link id of 0 leaves the next config null. The same rule holds for upgradeTo, next and
        // nextLevel in the other constructors, so a null next config marks the last level.
        if (armyConfig.upgradeTo != 0)
        {
            this.nextArmyConfig = ConfigManager.Instance.GetConfig<ArmyConfig>(armyConfig.upgradeTo);
        }
        else
        {
            this.nextArmyConfig = null;
        }
    }

    public TechnologyData(PlayerSkillConfig skillConfig, bool isUnLock)
    {
        this.techType = TechnologyType.Skill;
        this.skillConfig = skillConfig;
        this.isUnLock = isUnLock;

        // Skills link forward through next rather than upgradeTo.
        if (skillConfig.next != 0)
        {
            this.nextSkillConfig = ConfigManager.Instance.GetConfig<PlayerSkillConfig>(skillConfig.next);
        }
        else
        {
            this.nextSkillConfig = null;
        }
    }

    public TechnologyData(WallTechConfig wallTechConfig, bool isUnLock)
    {
        this.techType = TechnologyType.WallTech;
        this.wallTechConfig = wallTechConfig;
        this.isUnLock = isUnLock;

        if (wallTechConfig.nextLevel != 0)
        {
            this.nextWallTechConfig = ConfigManager.Instance.GetConfig<WallTechConfig>(wallTechConfig.nextLevel);
        }
        else
        {
            this.nextWallTechConfig = null;
        }
    }

    /// <summary>
    /// 初始化常规科技数据
    /// </summary>
    /// <param name="techConfig"></param>
    /// <param name="isUnLock"></param>
    public TechnologyData(TechConfig techConfig, bool isUnLock)
    {
        this.techType = TechnologyType.Tech;
        this.techConfig = techConfig;
        this.isUnLock = isUnLock;
        if (techConfig.upgradeTo != 0)
        {
            this.nextTechConfig = ConfigManager.Instance.GetConfig<TechConfig>(techConfig.upgradeTo);
        }
        else
        {
            this.nextTechConfig = null;
        }
    }
}
