/*
 * Holds one participant of a march, filled from a MarchUser with its byte fields decoded to
 * strings, and recycled through a static stack. GetAtPool pops an instance or creates one, then
 * calls SetData. AddToPool clears the key and the soldiers before pushing.
 */
using System.Collections.Generic;
using Dragon;

/// <summary>
/// 战斗玩家
/// </summary>
public class BattlePlayer
{
    public byte[] key;
    public long uid;//玩家ID
    public string nickname;//玩家名称
    public int icon;
    public string gid;//联盟标识
    public string gname;//联盟名称
    public string gfullname;
    public int zoneid;
    public int activeMonsterID = 0;//流民营地ID
    public int level;

    public List<BattleSoldier> soldier = new List<BattleSoldier>();//战斗所使用兵种

    public BattlePlayer()
    {
        
    }

    public void SetData(MarchUser data)
    {
        key = data.key;
        uid = data.uid;
        nickname = data.nickname.BytesToString();
        icon = data.icon;
        gid = data.gid.BytesToString();
        gname = data.gname.BytesToString();
        gfullname = data.gfullname.BytesToString();
        // AddRange appends, so the list must be empty first. New instances start empty, and
        // AddToPool clears it before reuse.
        soldier.AddRange(data.soldier);
        activeMonsterID = data.monsterid;
        zoneid = data.zoneid;
        level = data.level;
    }


    static Stack<BattlePlayer> pools = new Stack<BattlePlayer>();//数据池，避免gc

    /// <summary>
    /// Only key and soldier are reset; the other fields keep their old values until the next
    /// SetData overwrites them.
    /// </summary>
    public static void AddToPool(BattlePlayer data)
    {
        data.key = null;
        data.soldier.Clear();
        pools.Push(data);
    }


    public static BattlePlayer GetAtPool(MarchUser data)
    {
        BattlePlayer player = null;
        if (pools.Count > 0)
        {
            player = pools.Pop();
        }
        else
        {
            player = new BattlePlayer();
        }
        player.SetData(data);
        return player;
    }
}
