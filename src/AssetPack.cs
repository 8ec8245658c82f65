/*
 * Serializable asset listing entries, each with an id, path, extension, integer size and hash
 * string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class AssetPackData
{
	public string id;
	public string path;
	public string extension;
	public int size;
	public string hash;
}

[Serializable]
public class AssetPack : ScriptableObject
{
	public List<AssetPackData> datas = new List<AssetPackData>();
}
