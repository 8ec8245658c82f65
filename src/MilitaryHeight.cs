/// <summary>
/// Height values that MilitaryData assigns to entries with one, two or three rows, or to alliance
/// buildings.
/// </summary>
public class MilitaryHeight
{
    public const int row_1 = 145;
    public const int row_2 = 210;
    public const int row_3 = 275;
    public const int alliBuild = 220;
}
