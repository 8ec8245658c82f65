/*
 * Serializable asset holding a list of entries that each carry one name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class AssetABData
{
	public string name;
}

[Serializable]
public class AssetAB : ScriptableObject
{
	public List<AssetABData> datas = new List<AssetABData>();
}
