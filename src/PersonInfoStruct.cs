/// <summary>
/// One player's profile as the profile answer gives it; SetSelf marks the player's own.
/// </summary>
public class PersonInfoStruct
{
    public long uid;
    public string allianceName;
    public string nickname;
    public long cityLevel;
    public long userLevel;
    public long icon;
    public string sign;
    public long fightRank;
    public long fightValue;
    public long allianceMemeber;
    public long elimination;
    public long casualty;
    /// <summary>
    /// False unless SetSelf is called; the constructor never sets it, so every profile starts as
    /// another player's.
    /// </summary>
    public bool isSelf;

    /// <summary>
    /// Copies each argument into the field of the same name and leaves isSelf false. Values are
    /// stored as given, with no checks.
    /// </summary>
    public PersonInfoStruct(long uid, string allianceName, string nickname, long cityLevel, long userLevel, long icon, string sign, long fightRank, long fightValue, long allianceMemeber, long elimination, long casualty)
    {
        this.uid = uid;
        this.allianceName = allianceName;
        this.nickname = nickname;
        this.cityLevel = cityLevel;
        this.userLevel = userLevel;
        this.icon = icon;
        this.sign = sign;
        this.fightRank = fightRank;
        this.fightValue = fightValue;
        this.allianceMemeber = allianceMemeber;
        this.elimination = elimination;
        this.casualty = casualty;
    }

    /// <summary>
    /// This is the only way isSelf becomes true; nothing here sets it back.
    /// </summary>
    public void SetSelf()
    {
        isSelf = true;
    }
}
