/*
 * Holds one PathConfig table row; the constructor sets tableName, and the List<int> path field
 * maps to LIST_INT.
 */
using System.Collections.Generic;

public class PathConfig : Config
{
	public int  id;
	public List<int>  path;
	public string  role;
	public float  speed;
	public int  createRandom;
	public int  nextRandom;
	public int  isStartRandom;
	public int  isOpenCollider;
	
	public PathConfig()
	{
		tableName = "PathConfig";
	}
}
