/*
 * Row type for the EquipmentConfig table, with one int or float field per column, filled by
 * ConfigManager through name matching.
 */
using System;

[Serializable]
public class  EquipmentConfig:Config
{
    public int id;
    public int equipId;
    public int type;
    public int color;
    public int name;
    public int desc;
    public int icon;
    public int level;
    public int exp;
    public int next;
    /// <summary>
    /// Every float field is its own column, and a column missing from the header leaves that field
    /// at 0.
    /// </summary>
    public float zsAtk;
    public float zsHp;
    public float gsAtk;
    public float gsHp;
    public float qbAtk;
    public float qbHp;
    public float flAtk;
    public float flHp;
    public float fsAtk;
    public float fsHp;
    public float gold;
    public float wood;
    public float stone;
    public float iron;
    public float resource;
    public float atk;
    public float def;
    public float troop;
    public float mSpeed;
    public float load;
    public float njAtk;
    public float hospital;
    public float tSpeed;
    public int dust;

    public EquipmentConfig()
    {
        this.tableName = "EquipmentConfig";
    }
}
