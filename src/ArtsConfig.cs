/*
 * Row type mapping an id to a path string, for the table named in its constructor.
 */
using System;

[System.Serializable]
public class ArtsConfig : Config
{
	/// <summary>
	/// 编号
	/// </summary>
	public int id;
	///路径和文件名
	public string pathWithName;

	public ArtsConfig()
	{
		tableName = "ArtsConfig";
	}

}
