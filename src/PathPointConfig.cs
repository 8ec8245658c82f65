/// <summary>
/// Holds one PathPointConfig table row of int and float fields; the constructor sets tableName.
/// </summary>
public class PathPointConfig : Config
{
	public int  id;
	public float  x;
	public float  y;
	public float  z;
	public int  Time;
	public int  isAplate;
	public int  isShow;
	public int  isPlayAnim;
	
	public PathPointConfig()
	{
		tableName = "PathPointConfig";
	}
}
