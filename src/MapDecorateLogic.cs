/*
 * Keeps decoration objects in step with the floor configs the floor logic passes in. SetData
 * expands each config's decoration grid into cell keys and reuses objects already shown under the
 * same key. It takes new objects from a stack pool and returns every previously shown key not seen
 * in this pass. Dispose destroys both shown and pooled objects.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapDecorateLogic
{
	private Transform container;
	private MapDatabase mapDatabase;
	private Dictionary<string, MapDecorate> decorateDic;
	private Stack<MapDecorate> pools;

	public MapDecorateLogic(Transform container)
	{
		this.container = container;
		this.decorateDic = new Dictionary<string, MapDecorate>();
		this.pools = new Stack<MapDecorate>();

		this.mapDatabase = DatabaseManager.MapDatabase;
	}

	//设置数据
	public void SetData(List<MapConfig> floorList)
	{
		MapDecorateConfig mapDecorateConfig;
		MapDecorateGrid mapDecorateGrid;
		MapDecorate mapDecorate;
		MapConfig mapConfig;

		Vector3 worldPos = Vector3.zero;
		string name;
		int i, j, numi, numj;
		int x, y, posX, posY;

		// Starts with every key shown before; keys touched in this pass are struck out, and
		// whatever remains is recycled, including cells now skipped as occupied or off-screen.
		List<string> removeList = new List<string>(decorateDic.Keys);
		
		numi = floorList.Count;
		for (i = 0; i < numi; i++)
		{
			mapConfig = floorList[i];
			if (mapConfig == null)
				continue;

			mapDecorateConfig = mapDatabase.GetMapDecorate(mapConfig.decorate);
			if (mapDecorateConfig == null)
				continue;

			y = mapConfig.area[1];
			x = mapConfig.area[0];
			numj = mapDecorateConfig.gridList.Count;
			for (j = 0; j < numj; j++)
			{
				mapDecorateGrid = mapDecorateConfig.gridList[j];
				// Cell coordinates add the grid offsets to the config's area, with area[1] added
				// to posX and area[0] added to posY.
				posX = y + mapDecorateGrid.posX;
				posY = x + mapDecorateGrid.posY;
				name = posX + "_" + posY;
				// Cells the database reports as holding map data get no decoration.
				if (mapDatabase.HasMapData(ref name, true))
				{
					continue;
				}
				HexUtils.GridToWorld(posX, posY, out worldPos.x,out worldPos.z);
				if(MapUtils.IsPointRect(worldPos.x, worldPos.z, 
				                        MapUtils.rectLeftTopX, MapUtils.rectLeftTopY,
				                        MapUtils.rectRightBottomX, MapUtils.rectRightBottomY))
				{
					// A key repeated within one pass finds the entry added earlier, so it is never
					// added twice.
					if (decorateDic.TryGetValue(name, out mapDecorate))
					{
						removeList.Remove(name);
					}
					else
					{
						mapDecorate = GetAtPool();
						mapDecorate.SetData(mapDecorateGrid, ref worldPos, ref name);
						decorateDic.Add(name, mapDecorate);
					}
				}
			}
		}

		numj = removeList.Count;
		for (i = 0; i < numj; i++)
		{
			if (decorateDic.TryGetValue(removeList[i], out mapDecorate))
			{
				decorateDic.Remove(removeList[i]);
				AddToPool(mapDecorate);
			}
		}
	}

	public void Dispose()
	{
		if (decorateDic != null)
		{
			foreach (MapDecorate mapDecorate in decorateDic.Values)
			{
				mapDecorate.Dispose();
			}
			decorateDic.Clear();
			decorateDic = null;
		}

		if (pools != null)
		{
			while (pools.Count > 0)
			{
				pools.Pop().Dispose();
			}
			pools = null;
		}

		container = null;
		mapDatabase = null;
	}

	private void AddToPool(MapDecorate mapDecorate)
	{
		mapDecorate.Clear();
		pools.Push(mapDecorate);
	}

	private MapDecorate GetAtPool()
	{
		if (pools.Count > 0)
		{
			return pools.Pop();
		}
		// All decorations share one prefab, so any pooled instance fits; SetData sets the sprite
		// each time.
		return new MapDecorate(container);
	}
}
