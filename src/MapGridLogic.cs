/*
 * Keeps the world-map cells around the camera filled with pooled grid objects and handles taps on
 * cells, driven by the message handlers registered in the constructor. A full refresh computes a
 * window around the scene point whose size depends on camera distance. It creates or reuses grids
 * for occupied cells, adds black sprites for cells outside the playable map and hands obstacles to
 * MapObstacleLogic. It then returns everything that left the window to pools. Live grids sit in
 * gridDic or monstergridDic keyed "x_y", idle ones in gridPool keyed by prefab path, and overlay
 * sprites use MapGridSprite's shared pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapGridLogic : IMessage
{
    private SceneController sceneCtl;
    private MapOperate mapOperate;
    private Transform container;
    /// <summary>
    /// Stacks of idle grids keyed by the grid's type string; GetAtPool looks them up by the prefab
    /// path from GetPoolName, so a grid is reused when the two match.
    /// </summary>
    private Dictionary<string, Stack<MapGrid>> gridPool;
    /// <summary>
    /// Displayed grids for cells that are neither monsters nor obstacles, keyed "x_y"; a cell's
    /// grid stays in place across refreshes while the cell stays inside the window.
    /// </summary>
    private Dictionary<string, MapGrid> gridDic;
    /// <summary>
    /// Monster grids are kept apart so a refresh can also drop the monster data from MapDatabase
    /// when they leave the window.
    /// </summary>
    private Dictionary<string, MapGrid> monstergridDic;
    /// <summary>
    /// Black sprites for cells that have no data and lie outside the map area, one per key.
    /// </summary>
    private Dictionary<string, MapGridSprite> blackDic;
    /// <summary>
    /// Footprint overlay sprites; SetMapOperateGrid and SetMapGridColor each replace the whole
    /// list.
    /// </summary>
    private List<MapGridSprite> operateList;

    private MapDatabase mapDatabase;
    private MapGridSelect mapGridSelect;
    private MapObstacleLogic mapObstacleLogic;

    /// <summary>
    /// Scene point used by the last full refresh, shared statically.
    /// </summary>
    public static Vector3 Current_Scene_Point = Vector3.zero;

    public MapGridLogic(SceneController sceneCtl, MapOperate mapOperate, MapGridSelect mapGridSelect, Transform container)
    {
        this.sceneCtl = sceneCtl;
        this.mapOperate = mapOperate;
        this.mapGridSelect = mapGridSelect;
        this.container = container;

        gridPool = new Dictionary<string, Stack<MapGrid>>();
        gridDic = new Dictionary<string, MapGrid>();
        monstergridDic = new Dictionary<string, MapGrid>();
        blackDic = new Dictionary<string, MapGridSprite>();
        operateList = new List<MapGridSprite>();
        mapOperate = new MapOperate();
        mapObstacleLogic = new MapObstacleLogic(container);
        mapDatabase = DatabaseManager.MapDatabase;
        // Dispose removes exactly these six ids; a new id needs to be added in both places, or the
        // handler stays registered after disposal.
        Message.instance.Add(2100, this);
        Message.instance.Add(2107, this);
        Message.instance.Add(9059, this);
        Message.instance.Add(2099, this);
        Message.instance.Add(7154, this);
        Message.instance.Add(7159, this);
        // tempList is static, so building another instance replaces the list that Check reads.
        tempList = new List<MapData>();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        // 2100 with two arguments updates one cell; any other argument count runs a full window
        // refresh, then a pending jump-open click.
        if (cmd == 2100)
        {
            if (data.Length == 2)
            {
                SetGrid((MapData)data[0], (bool)data[1]);
            }
            else
            {
                SetGrid();
                CheckJumpOpen();
            }
        }
        else if (cmd == 2107)
        {
            SetMapOperateGrid((List<int>)data[0], (bool)data[1]);
        }
        else if (cmd == 9059)
        {
            CheckUpTaskSkipRes();
        }
        else if (cmd == 2099)
        {
            SetMapGridColor((List<SMapPos>)data[0], (MapGridSpriteType)data[1]);
        }
        else if (cmd == 7154)
        {
            RemoveAllGridInfo();
        }
        else if (cmd == 7159)
        {
            // 7159 with a key pools only that monster grid; with no arguments every monster grid
            // is pooled.
            if (data.Length > 0)
            {
                RemoveMonsterGrid((string)data[0]);
            }
            else
            {
                RemoveAllMonsterGridInfo();
            }

        }
    }

    /// <summary>
    /// Full refresh: snapshots the keys of each collection, strikes every key still inside the
    /// window, then releases whatever is left. The snapshots are needed because the dictionaries
    /// are modified inside the release loops.
    /// </summary>
    public void SetGrid()
    {
        List<string> list1 = new List<string>(gridDic.Keys);
        List<string> blacklist = new List<string>(blackDic.Keys);
        List<string> monsterKeyS = new List<string>(monstergridDic.Keys);
        List<string> keyList = mapObstacleLogic.GetKeyList();

        // The camera's ground point is converted to hex grid coordinates; the player map position
        // in MapDatabase is only written outside cross-server mode.
        Vector3 point = sceneCtl.Point;
        Current_Scene_Point = point;
        int gx, gy;
        HexUtils.WorldToGrid(point.x, point.z, out gx, out gy);
        if (!DatabaseManager.WorldMapDatabase.isCrossServer)
        {
            DatabaseManager.MapDatabase.mapPosX = gx;
            DatabaseManager.MapDatabase.mapPosY = gy;
        }
        int minX, maxX, minY, maxY;
        // Example: camera distance 6.5 at cell (100,50) gives x 95..105 and y 42..53, i.e. 132
        // cells to visit.
        GetGridArea(gx, gy, out minX, out maxX, out minY, out maxY);
        MapGrid mapGrid;
        MapData mapData;
        for (int y = minY; y <= maxY; y++)
        {
            for (int x = minX; x <= maxX; x++)
            {
                string key = x + "_" + y;
                mapData = mapDatabase.GetMapData(x, y, false);
                if (mapData != null)
                {
                    // Obstacles are not kept in these dictionaries; their keys are struck from the
                    // list GetKeyList returned and the data goes to MapObstacleLogic.
                    if (mapData.type == eMapType.Obstacle)
                    {
                        keyList.Remove(key);
                        mapObstacleLogic.AddObstacle(ref key, mapData);
                    }
                    else if (mapData.type == eMapType.Monster)
                    {
                        monsterKeyS.Remove(key);
                        // An existing monster grid is kept and only refreshed with SetData; a new
                        // one is taken from the pool for this cell's prefab path.
                        if (!monstergridDic.TryGetValue(key, out mapGrid))
                        {
                            mapGrid = GetAtPool(GetPoolName(mapData));
                            mapGrid.name = "Grid_" + key;
                            monstergridDic.Add(key, mapGrid);
                        }
                        mapGrid.SetData(mapData, container, sceneCtl.CameraTransform);
                    }
                    else
                    {
                        list1.Remove(key);
                        if (!gridDic.TryGetValue(key, out mapGrid))
                        {
                            mapGrid = GetAtPool(GetPoolName(mapData));
                            mapGrid.name = "Grid_" + key;
                            gridDic.Add(key, mapGrid);
                        }
                        mapGrid.SetData(mapData, container, sceneCtl.CameraTransform);
                    }
                }
                else if (!mapDatabase.IsMapArea(x, y))
                {
                    blacklist.Remove(key);
                    SetGridSprite(x, y, key, MapGridSpriteType.Black, blackDic);
                }
            }
        }
        for (int i = 0, len = list1.Count; i < len; i++)
        {
            if (gridDic.TryGetValue(list1[i], out mapGrid))
            {
                gridDic.Remove(list1[i]);
                AddToPool(mapGrid);
            }
        }
        // Monster grids that left the window also drop their monster data from MapDatabase, using
        // coordinates parsed back from the "x_y" key.
        for (int i = 0, len = monsterKeyS.Count; i < len; i++)
        {
            if (monstergridDic.TryGetValue(monsterKeyS[i], out mapGrid))
            {
                monstergridDic.Remove(monsterKeyS[i]);
                string[] pos = monsterKeyS[i].Split('_');
                DatabaseManager.MapDatabase.RemoveMapMonster(int.Parse(pos[0]),int.Parse(pos[1]));
                AddToPool(mapGrid);
            }
        }

        mapObstacleLogic.RemoveObstacle();

        MapGridSprite mapGridSprite;
        for (int i = 0, len = blacklist.Count; i < len; i++)
        {
            if (blackDic.TryGetValue(blacklist[i], out mapGridSprite))
            {
                blackDic.Remove(blacklist[i]);
                mapGridSprite.Remove();
            }
        }

        // The center is stored on every refresh, cross-server included, and 2103 is sent with the
        // new center cell.
        mapDatabase.mapCenterPosX = gx;
        mapDatabase.mapCenterPosY = gy;

        Message.instance.Send(2103, gx, gy);
    }

    /// <summary>
    /// Clears the map view: all grids go back to gridPool, black sprites go to the shared sprite
    /// pool and obstacles are handed to MapObstacleLogic. Unlike the full refresh it does not call
    /// RemoveMapMonster.
    /// </summary>
    public void RemoveAllGridInfo()
    {
        List<string> list1 = new List<string>(gridDic.Keys);
        List<string> list2 = new List<string>(blackDic.Keys);
        List<string> list3 = new List<string>(monstergridDic.Keys);
        MapGrid mapGrid;
        int icount = list1.Count;
        for (int i = 0; i < icount; i++)
        {
            if (gridDic.TryGetValue(list1[i], out mapGrid))
            {
                gridDic.Remove(list1[i]);
                AddToPool(mapGrid);
            }
        }
        icount = list3.Count;
        for (int i = 0; i < icount; i++)
        {
            if (monstergridDic.TryGetValue(list3[i], out mapGrid))
            {
                monstergridDic.Remove(list3[i]);
                AddToPool(mapGrid);
            }
        }
        mapObstacleLogic.RemoveObstacle();

        MapGridSprite mapGridSprite;
        icount = list2.Count;
        for (int i = 0; i < icount; i++)
        {
            if (blackDic.TryGetValue(list2[i], out mapGridSprite))
            {
                blackDic.Remove(list2[i]);
                mapGridSprite.Remove();
            }
        }
    }

    /// <summary>
    /// Pools every monster grid without touching monster data in MapDatabase.
    /// </summary>
    private void RemoveAllMonsterGridInfo()
    {
        MapGrid mapGrid;
        List<string> list1 = new List<string>(monstergridDic.Keys);
        int icount = list1.Count;
        for (int i = 0; i < icount; i++)
        {
            if (monstergridDic.TryGetValue(list1[i], out mapGrid))
            {
                monstergridDic.Remove(list1[i]);
                AddToPool(mapGrid);
            }
        }
    }
    /// <summary>
    /// Scans a key snapshot for an exact match; since keys are unique, at most one grid is pooled,
    /// and an unknown key does nothing.
    /// </summary>
    private void RemoveMonsterGrid(string key)
    {
        MapGrid mapGrid;
        List<string> list1 = new List<string>(monstergridDic.Keys);
        int icount = list1.Count;
        for (int i = 0; i < icount; i++)
        {
            if (list1[i] == key)
            {
                if (monstergridDic.TryGetValue(list1[i], out mapGrid))
                {
                    monstergridDic.Remove(list1[i]);
                    AddToPool(mapGrid);

                    Debuger.LogError("删除的Key  ----》    " + key);
                }
            }
        }
    }
    /// <summary>
    /// 添加新地图数据
    /// </summary>
    /// <param name="mapData"></param>
    /// <param name="isAdd">表示增加或删除</param>
    public void SetGrid(MapData mapData, bool isAdd)
    {
        // The grid is looked up in gridDic first, then monstergridDic, so an update to a monster
        // cell reuses its monster grid; a cell with no grid yet always goes into gridDic, whatever
        // its type.
        if (mapData == null) return;
        string key = mapData.posX + "_" + mapData.posY;
        MapGrid mapGrid;
        gridDic.TryGetValue(key, out mapGrid);
        if (mapGrid == null)
        {
            monstergridDic.TryGetValue(key, out mapGrid);
        }

        if (isAdd)
        {
            if (mapGrid == null)
            {
                mapGrid = GetAtPool(GetPoolName(mapData));
                mapGrid.gameObject.name = "Grid_" + key;
                gridDic.Add(key, mapGrid);
            }
            // Uses the main camera transform here, while the full refresh passes the scene
            // controller's camera transform.
            mapGrid.SetData(mapData, container, GameMain.MainCamera.transform);
        }
        else
        {
            // Removal clears the key from both dictionaries: RemoveMonsterGrid pools the monster
            // entry itself, so AddToPool below runs only for a grid taken from gridDic, and no
            // grid is pushed twice.
            if (mapGrid != null)
            {
                bool fromGridDic = gridDic.Remove(key);
                RemoveMonsterGrid(key);
                monstergridDic.Remove(key);
                if (fromGridDic)
                {
                    AddToPool(mapGrid);
                }
            }
        }
    }

    /// <summary>
    /// Handles a tap. Cells beyond 0..MaxPosX or 0..MaxPosY close the operate view and stop.
    /// Otherwise the selection marker and MapDatabase's operate position move to the cell before
    /// the view is chosen by cell type. Example: an in-map cell with no data and no black land
    /// reaches SetMoveCity and plays sound 61.
    /// </summary>
    public void ClickGrid(int gx, int gy)
    {
        if (gx < 0 || gy < 0 || gx > MapDatabase.MaxPosX || gy > MapDatabase.MaxPosY)
        {

            UIManager.Instance.HideView("MapOperateView");
            return;
        }
        if (gx >= 0 && gy >= 0)
        {
            // Guide step 42 advances only when the tapped cell matches the guide's map resource.
            if (GuideManager.instance.IsGuideMapRes(gx, gy) && GuideManager.instance.Id == 42)
            {
                
                GuideManager.instance.Next();
                
            }

        }
        mapGridSelect.SetPosition(gx, gy);
        mapDatabase.SetOperatePos(gx, gy);
        MapData mapData = mapDatabase.GetMapData(gx, gy, true);
        if (mapData != null)
        {
            if (mapData.type == eMapType.Monster)
            {
                UIManager.Instance.ShowView("MapMonsterView", mapData.posX, mapData.posY);
            }
            else if (mapData.type == eMapType.Obstacle)
            {
                UIManager.Instance.ShowView("MapOperateView", MapOperateType.Pos, gx, gy);
            }
            else
            {
                // Center city cells show a tip and return early, so they skip ClickSound.
                if (mapData.type == eMapType.CenterCity || mapData.type == eMapType.CenterCityTower)
                {
                    UIManager.AlertView(LanguageManager.Instance.GetLanguage("CenterCityTip"), 260);
                    return;
                }
                else if (DatabaseManager.WorldMapDatabase.isCrossServer)
                {
                    mapOperate.CrossOperate(mapData);
                }
                else
                {
                    mapOperate.SetMap(mapData);
                }
            }
        }
        else if (DatabaseManager.MapDatabase.IsBlackLand(gx, gy))
        {
            mapOperate.CheckBlackLandLimit(gx, gy);
        }
        else
        {
            mapOperate.SetMoveCity(gx, gy);
        }
        ClickSound(gx, gy, mapData);
    }

    /// <summary>
    /// Unregisters the handlers, destroys idle pooled grids and disposes grids, sprites and
    /// obstacles still in use. Sprites already back in MapGridSprite's shared pool are left to
    /// MapGridSprite.Clear.
    /// </summary>
    public void Dispose()
    {
        Message.instance.Remove(2100, this);
        Message.instance.Remove(2107, this);
        Message.instance.Remove(9059, this);
        Message.instance.Remove(2099, this);
        Message.instance.Remove(7154, this);
        Message.instance.Remove(7159, this);

        sceneCtl = null;
        mapOperate = null;
        mapGridSelect = null;
        container = null;
        mapDatabase = null;
        if (gridPool != null)
        {
            foreach (var kvp in gridPool)
            {
                var pool = kvp.Value;
                while (pool.Count > 0)
                {
                    GameObject.DestroyImmediate(pool.Pop());
                }
            }
            gridPool.Clear();
            gridPool = null;
        }
        if (gridDic != null)
        {
            foreach (var kvp in gridDic)
            {
                MapGrid mapGrid = kvp.Value;
                mapGrid.Dispose();
            }
            gridDic.Clear();
            gridDic = null;
        }
        if (blackDic != null)
        {
            foreach (var kvp in blackDic)
            {
                MapGridSprite mapGridSprite = kvp.Value;
                mapGridSprite.Dispose();
            }
            blackDic.Clear();
            blackDic = null;
        }
        if (monstergridDic != null)
        {
            foreach (var kvp in monstergridDic)
            {
                MapGrid mapGrid = kvp.Value;
                mapGrid.Dispose();
            }
            monstergridDic.Clear();
            monstergridDic = null;
        }
        if (operateList != null)
        {
            for (int i = 0, len = operateList.Count; i < len; i++)
            {
                operateList[i].Dispose();
            }
            operateList.Clear();
            operateList = null;
        }
        if (mapObstacleLogic != null)
        {
            mapObstacleLogic.Dispose();
            mapObstacleLogic = null;
        }
    }

    /// <summary>
    /// -1 in jumpOpenX or jumpOpenY means nothing is pending; a pending cell is clicked once after
    /// a full refresh, then reset so later refreshes do not click it again.
    /// </summary>
    private void CheckJumpOpen()
    {
        if (mapDatabase.jumpOpenX == -1 || mapDatabase.jumpOpenY == -1)
        {
            return;
        }
        ClickGrid(mapDatabase.jumpOpenX, mapDatabase.jumpOpenY);
        mapDatabase.jumpOpenX = -1;
        mapDatabase.jumpOpenY = -1;
    }

    /// <summary>
    /// Creates a sprite only for a new key; an entry that already exists is left untouched, its
    /// type included.
    /// </summary>
    private void SetGridSprite(int posX, int posY, string key, MapGridSpriteType type, Dictionary<string, MapGridSprite> dic)
    {
        if (!dic.ContainsKey(key))
        {
            MapGridSprite mapGridSprite = MapGridSprite.Create(type, container);
            mapGridSprite.SetAlpha(0.4f);
            mapGridSprite.SetPosition(posX, posY);
            dic.Add(key, mapGridSprite);
        }
    }

    /// <summary>
    /// Occupied cells found by the last SetMapOperateGrid call, read by the static Check.
    /// </summary>
    private static List<MapData> tempList;
    /// <summary>
    /// gridList is a flat list of coordinate pairs (x0, y0, x1, y1, ...), so its count must be
    /// even. The whole footprint gets one color. It is green unless the first pass meets a cell
    /// outside the map, on black land, outside the territory when isInTerritoryRange is set, or
    /// occupied by anything other than a non-great-dragon monster, an unowned resource (uid 0) or a
    /// pick resource. The first such cell makes it red and ends the check.
    /// </summary>
    private void SetMapOperateGrid(List<int> gridList, bool isInTerritoryRange)
    {
        tempList.Clear();
        MapData mapData;
        MapGridSprite mapGridSprite;
        int icount = operateList.Count;
        for (int i = 0; i < icount; i++)
        {
            operateList[i].Remove();
        }
        operateList.Clear();
        int posX, posY;
        MapGridSpriteType colorType = MapGridSpriteType.Green;
        icount = gridList.Count;
        for (int i = 0; i < icount; i += 2)
        {
            posX = gridList[i];
            posY = gridList[i + 1];
            if (!mapDatabase.IsMapArea(posX, posY))
            {
                colorType = MapGridSpriteType.Red;
                break;
            }
            if (mapDatabase.IsBlackLand(posX, posY))
            {
                colorType = MapGridSpriteType.Red;
                break;
            }
            mapData = mapDatabase.GetMapData(posX, posY, true);
            if (mapData != null)
            {
                if ((mapData.type == eMapType.Monster && mapData.mapMonster != null && mapData.mapMonster.type != eMonsterType.GreatDragon)
                    || (mapData.type == eMapType.Resource && mapData.mapRes != null && mapData.mapRes.uid == 0) || mapData.type == eMapType.PickResource)
                {
                    colorType = MapGridSpriteType.Green;
                }
                else
                {
                    colorType = MapGridSpriteType.Red;
                    break;
                }
            }
            if (isInTerritoryRange && !mapDatabase.IsInTerritoryRange(posX, posY))
            {
                colorType = MapGridSpriteType.Red;
                break;
            }
        }
        // Every cell of the footprint is drawn in the single chosen color, using sprites from the
        // shared pool.
        icount = gridList.Count;
        for (int i = 0; i < icount; i += 2)
        {
            mapGridSprite = MapGridSprite.Create(colorType, container);
            mapGridSprite.SetAlpha(0.4f);
            mapGridSprite.SetPosition(gridList[i], gridList[i + 1]);
            operateList.Add(mapGridSprite);
        }

        // Collects the data of occupied cells for Check. With isInTerritoryRange, collection ends
        // at the first cell outside the territory, that cell included if occupied. Example: pairs
        // (3,4),(4,4), both in territory, with only (4,4) holding an unowned resource, give one
        // entry, and Check returns 1.
        icount = gridList.Count;
        for (int i = 0; i < icount; i += 2)
        {
            posX = gridList[i];
            posY = gridList[i + 1];
            mapData = mapDatabase.GetMapData(posX, posY, true);
            if (mapData != null)
            {
                colorType = MapGridSpriteType.Red;
                tempList.Add(mapData);
            }
            if (isInTerritoryRange && !mapDatabase.IsInTerritoryRange(posX, posY))
            {
                break;
            }
        }
    }
    /// <summary>
    /// Returns -1 if any collected cell is a great dragon, is not a monster, resource or pick
    /// resource, or has a resource with a non-zero uid. Otherwise it returns the number of occupied
    /// cells, which is 0 when the footprint is all empty ground.
    /// </summary>
    public static int Check()
    {
        for (int i = 0; i < tempList.Count; i++)
        {
            if (tempList[i].type == eMapType.Monster && tempList[i].mapMonster != null && tempList[i].mapMonster.type == eMonsterType.GreatDragon)
                return -1;
            if (tempList[i].type != eMapType.Monster && tempList[i].type != eMapType.Resource && tempList[i].type != eMapType.PickResource)
                return -1;
            if (tempList[i].mapRes != null && tempList[i].mapRes.uid != 0)
                return -1;
        }
        return tempList.Count;
    }
    /// <summary>
    /// Replaces the overlay with one sprite of the given color per position, with no validity
    /// checks.
    /// </summary>
    public void SetMapGridColor(List<SMapPos> gridList, MapGridSpriteType colorType)
    {
        int icount = operateList.Count;
        for (int i = 0; i < icount; i++)
        {
            operateList[i].Remove();
        }
        operateList.Clear();
        for (int i = 0; i < gridList.Count; i++)
        {
            MapGridSprite mapGridSprite = MapGridSprite.Create(colorType, container);
            mapGridSprite.SetAlpha(0.4f);
            mapGridSprite.SetPosition(gridList[i].x, gridList[i].y);
            operateList.Add(mapGridSprite);
        }
    }
    /// <summary>
    /// Returns every overlay sprite to the shared pool; tempList is left as is, so Check still
    /// reflects the last SetMapOperateGrid call.
    /// </summary>
    public void ClearMapGridColor()
    {
        int icount = operateList.Count;
        for (int i = 0; i < icount; i++)
        {
            operateList[i].Remove();
        }
        operateList.Clear();
    }

    /// <summary>
    /// 检测移动资源任务
    /// </summary>
    private void CheckUpTaskSkipRes()
    {
        // The guide target is only reached when its cell has a grid in gridDic, meaning it lies
        // inside the last refreshed window, and that grid holds resource data; otherwise nothing
        // happens.
        int gx, gy;
        string key;
        MapGrid mapGrid;

        bool bres = TaskSkipLogic.Instance.IsSkipMapRes(out gx, out gy);
        if (bres)
        {
            key = string.Format("{0}_{1}", gx, gy);
            if (gridDic.TryGetValue(key, out mapGrid))
            {
                if (mapGrid.mapData.type == eMapType.Resource)
                {
                    TaskSkipLogic.Instance.SkipGuideToMapRes(mapGrid.transform);
                }
            }
        }
    }

    /// <summary>
    /// The window grows with camera distance and reaches further toward lower y (sy) than higher y
    /// (ey). Example at (100,50): distance 7 or more gives x 95..105, y 41..53; below 4 gives x
    /// 97..103, y 46..52.
    /// </summary>
    private void GetGridArea(int gx, int gy, out int minX, out int maxX, out int minY, out int maxY)
    {
        int sx, sy, ey;
        float cameraDistance = sceneCtl.CameraDistance;
        if (cameraDistance >= 7f)
        {
            sx = 5;
            sy = 9;
            ey = 3;
        }
        else if (cameraDistance >= 6f)
        {
            sx = 5;
            sy = 8;
            ey = 3;
        }
        else if (cameraDistance >= 4f)
        {
            sx = 3;
            sy = 5;
            ey = 2;
        }
        else
        {
            sx = 3;
            sy = 4;
            ey = 2;
        }
        minX = gx - sx;
        maxX = gx + sx;
        minY = gy - sy;
        maxY = gy + ey;
    }

    /// <summary>
    /// Maps cell data to the Resources path of its prefab, which also serves as the pool key.
    /// Castles pick a prefab by tlevel band: 7 gives MapCastleLevel3, 14 gives MapCastleLevel6, 24
    /// or more gives MapCastleLevel12, and 0 or less gives MapCastle0. Resource and non-base
    /// alliance paths append the numeric enum value; types not listed give an empty string.
    /// </summary>
    private string GetPoolName(MapData mapData)
    {
        if (mapData.type == eMapType.User)
        {
            if (mapData.mapUser.tlevel >= 1 && mapData.mapUser.tlevel <= 5)
            {
                return "Prefabs/Map/Castle/MapCastleLevel1";
            }
            else if (mapData.mapUser.tlevel >= 6 && mapData.mapUser.tlevel <= 9)
            {
                return "Prefabs/Map/Castle/MapCastleLevel3";
            }
            else if (mapData.mapUser.tlevel >= 10 && mapData.mapUser.tlevel <= 11)
            {
                return "Prefabs/Map/Castle/MapCastleLevel4";
            }
            else if (mapData.mapUser.tlevel >= 12 && mapData.mapUser.tlevel <= 13)
            {
                return "Prefabs/Map/Castle/MapCastleLevel5";
            }
            else if (mapData.mapUser.tlevel == 14)
            {
                return "Prefabs/Map/Castle/MapCastleLevel6";
            }
            else if (mapData.mapUser.tlevel >= 15 && mapData.mapUser.tlevel <= 16)
            {
                return "Prefabs/Map/Castle/MapCastleLevel7";
            }
            else if (mapData.mapUser.tlevel >= 17 && mapData.mapUser.tlevel <= 18)
            {
                return "Prefabs/Map/Castle/MapCastleLevel8";
            }
            else if (mapData.mapUser.tlevel == 19)
            {
                return "Prefabs/Map/Castle/MapCastleLevel9";
            }
            else if (mapData.mapUser.tlevel >= 20 && mapData.mapUser.tlevel <= 21)
            {
                return "Prefabs/Map/Castle/MapCastleLevel10";
            }
            else if (mapData.mapUser.tlevel >= 22 && mapData.mapUser.tlevel <= 23)
            {
                return "Prefabs/Map/Castle/MapCastleLevel11";
            }
            else if (mapData.mapUser.tlevel >= 24)
            {
                return "Prefabs/Map/Castle/MapCastleLevel12";
            }
            else return "Prefabs/Map/MapCastle0";
        }
        else if (mapData.type == eMapType.Resource)
        {
            return "Prefabs/Map/MapRes" + (byte)mapData.mapRes.type;
        }
        else if (mapData.type == eMapType.Monster)
        {
            return "Prefabs/Monster/" + mapData.mapMonster.prefabName;
        }
        else if (mapData.type == eMapType.Alliance)
        {
            if (mapData.mapAlliance.type == eAlliBuildType.AllianceBase)
            {
                return "Prefabs/Map/MapAlliance";
            }
            else return "Prefabs/Map/MapAlliance" + (short)mapData.mapAlliance.type;
        }
        else if (mapData.type == eMapType.DragonNest)
        {
            return "Prefabs/Map/MapDragonNest";
        }
        else if (mapData.type == eMapType.CenterCity)
        {
            return "Prefabs/Map/WangCheng";
        }
        else if (mapData.type == eMapType.CenterCityTower)
        {
            return "Prefabs/Map/WangChengTa3";
        }
        else if (mapData.type == eMapType.SiegeWeapon)
        {
            return "Prefabs/Map/MapSiegeWeapon";
        }
        else if (mapData.type == eMapType.PickResource)
        {
            return "Prefabs/Map/MapPickRes";
        }
        else if (mapData.type == eMapType.TransferDoor)
        {
            return "Prefabs/Map/CrossDoor";
        }
        return string.Empty;
    }
    /// <summary>
    /// Creates a type's stack on first use, and calls Clear on the grid before pushing it.
    /// </summary>
    private void AddToPool(MapGrid mapGrid)
    {
        Stack<MapGrid> pool;
        if (!gridPool.TryGetValue(mapGrid.type, out pool))
        {
            pool = new Stack<MapGrid>();
            gridPool.Add(mapGrid.type, pool);
        }
        mapGrid.Clear();
        pool.Push(mapGrid);
    }

    /// <summary>
    /// Pops the most recently pooled grid for the path, and falls back to MapGrid.Create when none
    /// is idle.
    /// </summary>
    private MapGrid GetAtPool(string type)
    {
        Stack<MapGrid> pool;
        if (gridPool.TryGetValue(type, out pool))
        {
            if (pool.Count > 0)
            {
                return pool.Pop();
            }
        }
        return MapGrid.Create(type);
    }

    /// <summary>
    /// Sounds by cell: 63 for a diamond mine, 64 for an alliance base, 65 for an alliance flag and
    /// 61 for a cell without data; all other cells stay silent.
    /// </summary>
    private void ClickSound(int gx, int gy, MapData mapData)
    {
        if (mapData!=null)
        {
            if (mapData.type == eMapType.User)
            {
            }
            else if (mapData.type == eMapType.Resource)
            {
                if (mapData.mapRes.type == eResourceType.DiamondMine)
                {
                    SoundManager.instance.Play(63);
                }
            }
            else if (mapData.type == eMapType.Alliance)
            {
                if (mapData.mapAlliance.type == eAlliBuildType.AllianceBase)
                {
                    SoundManager.instance.Play(64);
                }
                else if(mapData.mapAlliance.type == eAlliBuildType.Flag)
                {
                    SoundManager.instance.Play(65);
                }
            }
            else if (mapData.type == eMapType.Monster)
            {
            }
        }
        else
        {
            SoundManager.instance.Play(61);
        }
    }
}
