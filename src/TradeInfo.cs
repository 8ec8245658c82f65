/*
 * Record of one trade event in a battle report: the event type, the trading player's nickname, and
 * the gold, wood, stone and steel amounts, all set by the constructor.
 */
using System;

/// <summary>
/// 贸易信息(战报中)
/// </summary>
[Serializable]
public class TradeInfo
{
    public TradeEventType type;
    public string nikeName;//贸易的玩家昵称
    public int gold;
    public int wood;
    public int stone;
    public int steel;

    public TradeInfo(TradeEventType type, string nikeName, int gold, int wood, int stone, int steel)
    {
        this.type = type;
        this.nikeName = nikeName;
        this.gold = gold;
        this.wood = wood;
        this.stone = stone;
        this.steel = steel;
    }
}
