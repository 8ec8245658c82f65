/// <summary>
/// One VIP perk row: the perk, its value at the level shown and at the next level.
/// </summary>
public class VipAddShow
{
    public VipAddType type;
    public float former;
    public float next;

    public VipAddShow(VipAddType type, float former, float next)
    {
        this.type = type;
        this.former = former;
        this.next = next;
    }
}
