/*
 * Drives the world-map scene. Init finds the scene's child containers, builds one helper per layer
 * (grid, lines, armies, active monsters, decorations, floor, territory range, city move, alliance
 * build), registers for bus messages and places the camera. Each LateUpdate updates those helpers
 * and rebuilds march lines and army markers from the battle list, culled against the view
 * rectangle that CameraChange stores in MapUtils. Messages and SceneController input events lead
 * to camera jumps, grid and floor refreshes and map-data requests. Init must run after the player
 * load sets MapVersion and before the first LateUpdate; Dispose unregisters, tears down the
 * helpers and hides the object.
 */
using System.Collections.Generic;
using static Debuger;
using Dragon;
using UnityEngine;
using System;

public class MapSceneLogic : MonoBehaviour, IMessage
{
    private Camera mCamera; // 镜头

    //镜头位置
	private Transform  cameraTf;

    private Transform cameraContainer;

    /// <summary>
    /// Layer roots kept so FullScreenView can hide or show them together; Dispose nulls them.
    /// </summary>
    private GameObject floorContainer;
    private GameObject gridContainer;
    private GameObject lineContainer;
    private GameObject armyContainer;
    private GameObject decorateContainer;
    private GameObject activeMonsterContainer;

    private MapGridLogic mapGridLogic;
    private MapLineLogic mapLineLogic;
    private MapArmyLogic mapArmyLogic;
    private MapActiveMosterLogic mapActiveMonsterLogic;
    private MapFloorLogic mapFloorLogic;
    private MapGuideLogic mapGuideLogic;
    private MonsterAttackLogic monsterAttackLogic;
    private MapDecorateLogic mapDecorateLogic;
    private MapGridSelect mapGridSelect;

    private SceneController sceneCtl;           // 场景控制器
    private MapOperate mapOperate;              // 地图操作接口
    private MapMoveCity mapMoveCity;            // 移迁城池
    private MapAllianceBuild mapAllianceBuild;  // 联盟建筑

    private MapTerritoryRangeLogic mapTerritoryRangeLogic;

    /// <summary>
    /// Filled by SetCameraViewPoint; index 0 and index 3 give the two rectangle corners used for
    /// culling march lines.
    /// </summary>
    private Vector3[] points; // 镜头四个坐标

    private CameraView cameraView;
    
    private MapDatabase mapDatabase;
    private BattleDatabase battleDatabase;

    /// <summary>
    /// Scene point when a press began outside UI; compared on release to tell a drag from a tap.
    /// </summary>
    private Vector3 downPoint;
    /// <summary>
    /// Focus point shared by the jump methods and by CheckArmy, which may rewrite it by ref;
    /// SetScenePos pushes it to the SceneController.
    /// </summary>
    private Vector3 scenePos;

    /// <summary>
    /// The helpers are created in Init, so this must not run before Init has finished. When
    /// CheckArmy changes scenePos, the camera follows it and grid and floor are refreshed before
    /// the march lines are rebuilt for this frame.
    /// </summary>
    void LateUpdate()
    {
        mapMoveCity.Update();
        mapAllianceBuild.Update();

        if (mapOperate.CheckArmy(ref scenePos))
        {
            SetScenePos();
        }
        SetArmyLine();
        mapGridSelect.Update();

        monsterAttackLogic.Update();
    }

    /// <summary>
    /// Handles only the ids registered in Init; each cast assumes the sender put the expected type
    /// in data[0].
    /// </summary>
    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == MessageID.MSG_CAMERA_CHANGE)
        {
            CameraChange();
        }
        else if (cmd == MessageID.MSG_SET_FLOOR)
        {
            mapFloorLogic.SetFloor();
        }
        else if (cmd == MessageID.MSG_MAP_FULL_SCREEN)
        {
            FullScreenView((bool)data[0]);
        }
        else if (cmd == MessageID.MSG_SET_MAP_POS)
        {
            SetMapPos();
        }
        else if (cmd == MessageID.MSG_MAP_ARMY_POS)
        {
            MapArmyPos((BattleData)data[0]);
        }
        else if (cmd == MessageID.MSG_CANCEL_MAP_OPERATE)
        {
            CancelMapOperate();
        }
        else if (cmd == MessageID.MSG_REQ_MAP_DATA)
        {
            mapDatabase.ReqsMapData(sceneCtl.Point.x, sceneCtl.Point.z);
        }
        else if (cmd == MessageID.MSG_SHOW_GUIDE)
        {
            // Guide logic is created on the first show-guide message and kept until Dispose.
            if (mapGuideLogic == null)
            {
                mapGuideLogic = new MapGuideLogic();
            }
        }
        else if (cmd == MessageID.MSG_ATK_INTERFERE)
        {
            BroadBattle broadBattle = (BroadBattle) data[0];
            string gfbID = GameUtils.GetHashCode(broadBattle.battle_id);
            // Broadcast type 5 goes to the active-monster layer with the hashed battle id; every
            // other type goes to the army layer.
            if (broadBattle.type != 5)
            {
                mapArmyLogic.SetArmyAttack(broadBattle);
            }
            else
            {
                mapActiveMonsterLogic.SetAttack(broadBattle, gfbID);
            }
        }
        else if (cmd == MessageID.MSG_MAP_SHOW_TERRITORY_RANGE)
        {
            mapTerritoryRangeLogic.SetData();
        }
        else if (cmd == MessageID.MSG_MAIN_UI_CLOSE_ARMY)
        {
            MainUICloseArmy();
        }
    }

    /// <summary>
    ///  不Dispose的刷新
    /// </summary>
    public void Refresh()
    {
        // Repeats Init's camera lookup but only resets the camera bounds, leaving the helpers and
        // message registrations in place. MapVersion 0 means map config is not loaded yet, so both
        // entry points throw.
        if (DatabaseManager.MapVersion == 0)
        {
            throw new Exception("Until Player Load Success Cant Use MapConfig");
        }

        // Hex cell size must be set before any GridToWorld or WorldToGrid conversion in this
        // class.
        HexUtils.SetSize(0.77F);

        mCamera = GameMain.MainCamera; //参照Camera位置
		cameraTf = mCamera.transform;
        cameraContainer = GameObject.Find("CameraContainer").transform;
        Transform touchCollider = transform.Find("TouchCollider"); //遮罩位置
        sceneCtl = transform.GetComponent<SceneController>(); //场景控制器
        GameMain.instance.SceneCtl = sceneCtl;

        // Each map version has its own bounds rectangle; a version other than 1 or 2 sets none.
        if (DatabaseManager.MapVersion == 1)
        {
            sceneCtl.SetCameraRect(new Vector4(-3, 3, 695, -803));
        }
        else if (DatabaseManager.MapVersion == 2)
        {
            sceneCtl.SetCameraRect(new Vector4(-3, 3, 348.3F, -402.5F));
        }
    }

    /// <summary>
    /// Order matters: the SceneController is set up first because the grid, city-move and alliance
    /// helpers take it, MapGridSelect is built before MapGridLogic and MapDecorateLogic before
    /// MapFloorLogic, which take them, and SetMapPos runs only once every helper and database
    /// reference exists.
    /// </summary>
    public void Init()
    {
        if (DatabaseManager.MapVersion == 0)
        {
            throw new Exception("Until Player Load Success Cant Use MapConfig");
        }

        HexUtils.SetSize(0.77F);

        mCamera = GameMain.MainCamera; //参照Camera位置
		cameraTf = mCamera.transform;
        cameraContainer = GameObject.Find("CameraContainer").transform;
        Transform touchCollider = transform.Find("TouchCollider"); //遮罩位置
        sceneCtl = transform.GetComponent<SceneController>(); //场景控制器
        GameMain.instance.SceneCtl = sceneCtl;

        if (DatabaseManager.MapVersion == 1)
        {
            // Besides the bounds rectangle, this hands the tap collider, MouseEventHandler as the
            // input callback and the Touch layer mask to the controller.
            sceneCtl.SetCamera(mCamera, touchCollider, MouseEventHandler, 7.5f, 11.0f, LayerMask.GetMask(new string[] { "Touch" }), 100, new Vector4(-3, 3, 695, -803));
        }
        else if (DatabaseManager.MapVersion == 2)
        {
            sceneCtl.SetCamera(mCamera, touchCollider, MouseEventHandler, 7.5f, 11.0f, LayerMask.GetMask(new string[] { "Touch" }), 100, new Vector4(-3, 3, 348.3F, -402.5F));
        }

        mapOperate = new MapOperate(); //地图操作接口
        
        // One variable is reused for every child container; if a child is not found, Find returns
        // null and the following constructor and gameObject access get no container.
        Transform container;
        container = transform.Find("GridContainer");
        mapGridSelect = new MapGridSelect(container);
        mapGridLogic = new MapGridLogic(sceneCtl, mapOperate, mapGridSelect, container); //格子
        gridContainer = container.gameObject;
        
        mapMoveCity = new MapMoveCity(mCamera, sceneCtl, container);
        mapAllianceBuild = new MapAllianceBuild(mCamera, sceneCtl, container);

        container = transform.Find("LineContainer");
        mapLineLogic = new MapLineLogic(container); //线路
        lineContainer = container.gameObject;
        
        container = transform.Find("ArmyContainer");
        mapArmyLogic = new MapArmyLogic(mapOperate, container); //阵型
        armyContainer = container.gameObject;

        container = transform.Find("ActiveMonsterContainer");
        mapActiveMonsterLogic = new MapActiveMosterLogic(mapOperate, container);
        activeMonsterContainer = container.gameObject;
        // Monster attack effects share the active-monster container.
        monsterAttackLogic = new MonsterAttackLogic(container);

        container = transform.Find("DecorateContainer");
        mapDecorateLogic = new MapDecorateLogic(container);
        decorateContainer = container.gameObject;

        container = transform.Find("FloorContainer");
        mapFloorLogic = new MapFloorLogic(container, mapDecorateLogic); //地面
        floorContainer = container.gameObject;

        container = transform.Find("TerritoryRangeContainer");
        mapTerritoryRangeLogic = new MapTerritoryRangeLogic(container);

        points = new Vector3[4];
        cameraView = transform.GetComponent<CameraView>();

        mapDatabase = DatabaseManager.MapDatabase;
        battleDatabase = DatabaseManager.BattleDatabase;

        // Every id added here has a matching Remove in Dispose; a new message needs both.
        Message.instance.Add(MessageID.MSG_CAMERA_CHANGE, this);
        Message.instance.Add(MessageID.MSG_MAP_FULL_SCREEN, this);
        Message.instance.Add(MessageID.MSG_SET_MAP_POS, this);
        Message.instance.Add(MessageID.MSG_MAP_ARMY_POS, this);
        Message.instance.Add(MessageID.MSG_CANCEL_MAP_OPERATE, this);
        Message.instance.Add(MessageID.MSG_REQ_MAP_DATA, this);
        Message.instance.Add(MessageID.MSG_SHOW_GUIDE, this);
        Message.instance.Add(MessageID.MSG_ATK_INTERFERE, this);
        Message.instance.Add(MessageID.MSG_SET_FLOOR, this);
        Message.instance.Add(MessageID.MSG_MAP_SHOW_TERRITORY_RANGE, this);
        Message.instance.Add(MessageID.MSG_MAIN_UI_CLOSE_ARMY, this);

        SetMapPos();

        // The camera starts 6 units beyond its configured distance and MoveTo brings it back to
        // that distance, giving a zoom-in on entry.
        float cameraDistance = sceneCtl.CameraDistance;
        sceneCtl.CameraDistanceDelta = 0.02F;
        sceneCtl.SetCameraDistance(cameraDistance + 6);
        sceneCtl.MoveTo(cameraDistance, null, 3F);
    }

    /// <summary>
    /// Undoes Init: unregisters every message, disposes each helper that exists (the null checks
    /// cover the guide logic, which is only created on demand) and clears shared caches before
    /// hiding the GameObject.
    /// </summary>
    public void Dispose()
    {
        // 处理在MapState里
        GameMain.instance.SceneCtl = null;

        Message.instance.Remove(MessageID.MSG_CAMERA_CHANGE, this);
        Message.instance.Remove(MessageID.MSG_MAP_FULL_SCREEN, this);
        Message.instance.Remove(MessageID.MSG_SET_MAP_POS, this);
        Message.instance.Remove(MessageID.MSG_MAP_ARMY_POS, this);
        Message.instance.Remove(MessageID.MSG_CANCEL_MAP_OPERATE, this);
        Message.instance.Remove(MessageID.MSG_REQ_MAP_DATA, this);
        Message.instance.Remove(MessageID.MSG_SHOW_GUIDE, this);
        Message.instance.Remove(MessageID.MSG_ATK_INTERFERE, this);
        Message.instance.Remove(MessageID.MSG_SET_FLOOR, this);
        Message.instance.Remove(MessageID.MSG_MAP_SHOW_TERRITORY_RANGE, this);
        Message.instance.Remove(MessageID.MSG_MAIN_UI_CLOSE_ARMY, this);

        mCamera = null;
		cameraTf = null;

        if (mapGridLogic != null)
        {
            mapGridLogic.Dispose();
            mapGridLogic = null;
        }

        if (mapTerritoryRangeLogic != null)
        {
            mapTerritoryRangeLogic.Dispose();
            mapTerritoryRangeLogic = null;
        }

        if (mapLineLogic != null)
        {
            mapLineLogic.Dispose();
            mapLineLogic = null;
        }

        if (mapArmyLogic != null)
        {
            mapArmyLogic.Dispose();
            mapArmyLogic = null;
        }

        if (mapActiveMonsterLogic != null)
        {
            mapActiveMonsterLogic.Dispose();
            mapActiveMonsterLogic = null;
        }

        if (mapFloorLogic != null)
        {
            mapFloorLogic.Dispose();
            mapFloorLogic = null;
        }

        if (mapGuideLogic != null)
        {
            mapGuideLogic.Dispose();
            mapGuideLogic = null;
        }

        if (monsterAttackLogic != null)
        {
            monsterAttackLogic.Dispose();
            monsterAttackLogic = null;
        }

        if (mapDecorateLogic != null)
        {
            mapDecorateLogic.Dispose();
            mapDecorateLogic = null;
        }

        if (mapGridSelect != null)
        {
            mapGridSelect.Dispose();
            mapGridSelect = null;
        }

        if (mapMoveCity != null)
        {
            mapMoveCity.Dispose();
            mapMoveCity = null;
        }
        if (mapAllianceBuild != null)
        {
            mapAllianceBuild.Dispose();
            mapAllianceBuild = null;
        }

        if (sceneCtl != null)
        {
            sceneCtl.Dispose();
            sceneCtl = null;
        }

        if (mapDatabase != null)
        {
            mapDatabase.Clear();
            mapDatabase = null;
        }

        if (battleDatabase != null)
        {
            //不能Clear战斗数据，否则收到Event时，会添加不上去
        }

        // These are static or singleton caches, so they are cleared here rather than by any
        // helper.
        MapGridSprite.Clear();
        
        ParticleManager.instance.Clear();
        PoolManager.Instance.Clear("Prefabs/Effect/Eft_WhiteFlag");

        points = null;
        cameraView = null;

        floorContainer = null;
        gridContainer = null;
        lineContainer = null;
        armyContainer = null;
        decorateContainer = null;

        cameraContainer = null;

        gameObject.SetActive(false);
    }

    // 镜头位置矫正
    void CameraChange()
    {
        // The view rectangle is recomputed first because SetArmyLine culls lines against the
        // corners stored in MapUtils.
        SetCameraViewPoint();
        mapGridLogic.SetGrid();
        mapFloorLogic.SetFloor();
        mapTerritoryRangeLogic.SetData();

        // CameraContainer is moved to the camera position so what it holds follows the view.
        cameraContainer.position = cameraTf.position;
    }

    // 计算四个点
    private void SetCameraViewPoint()
    {
        // Samples the view 3 units beyond the current camera distance; points[0] becomes the
        // left-top and points[3] the right-bottom corner, stored as world x and z.
        MapUtils.GetCameraViewPoint(ref points, mCamera, sceneCtl.CameraDistance + 3);
        MapUtils.rectLeftTopX = points[0].x;
        MapUtils.rectLeftTopY = points[0].z;
        MapUtils.rectRightBottomX = points[3].x;
        MapUtils.rectRightBottomY = points[3].z;
    }

    private void SetMapPos()
    {
        // Picks where the map opens, in priority order: a pending merchant to follow, then the
        // main UI's saved position if the scene was just switched, then the stored map position,
        // then the player's own position.
        if (mapDatabase.businessMan != null)
        {
            JumpBusinessManPos();
        }
        else
        {
            int posX = 0;
            int posY = 0;
            Vector3 pos = MainUIView.scenePos;
            // sceneIsChanged is consumed here, so the next call falls through to the stored map
            // position.
            if (pos != Vector3.zero && MapDatabase.sceneIsChanged)
            {
                int x;
                int y;
                HexUtils.WorldToGrid(pos.x, pos.z, out x, out y);
                posX = x;
                posY = y;
                MapDatabase.sceneIsChanged = false;
            }
            else
            {
                posX = mapDatabase.mapPosX;
                posY = mapDatabase.mapPosY;

                // 假如是第一次进入地图，地图位置将会是-1,-1
                if (posX == -1 || posY == -1)
                {
                    // A stored position of -1 means none was set, as on first entry, so the
                    // player's position is used.
                    var player = DatabaseManager.PlayerDatabase.Player;
                    posX = player.posX;
                    posY = player.posY;
                }
            }

            MapJumpPos(posX, posY);
            mapGridSelect.SetPosition(posX, posY);
            mapDatabase.SetOperatePos(posX, posY);
            // The stored position is reset to -1 after use so a later call does not jump back to
            // it unless it is set again.
            mapDatabase.mapPosX = -1;
            mapDatabase.mapPosY = -1;

            mapDatabase.ReqsMapData(posX, posY);

            // While an alliance building is being placed, its colouring is refreshed for the new
            // cell.
            if (MapDatabase.isAllianceBuild)
            {
                Message.instance.Send(MessageID.MSG_SELECT_ALLIANCEBUILD_COLOR, posX, posY);
            }
        }
    }

    /// <summary>
    /// Estimates where the merchant is on its route by elapsed time, centres the camera there,
    /// selects its army marker and requests map data for that spot.
    /// </summary>
    private void JumpBusinessManPos()
    {
        UserLookMarketRes data = mapDatabase.businessMan;
        // Cleared at once so the merchant jump is taken only by this call.
        mapDatabase.businessMan = null;
        Vector3 beginPos = new Vector3();
        beginPos.y = 0;
        Vector3 endPos = new Vector3();
        endPos.y = 0;

        HexUtils.GridToWorld(data.nBeginX, data.nBeginY, out beginPos.x, out beginPos.z);
        HexUtils.GridToWorld(data.nEndX, data.nEndY, out endPos.x, out endPos.z);

        Vector3 moveDir = endPos - beginPos;

        // Distance covered is the fraction of trip time already elapsed, measured from nBeginTime
        // against the full begin-to-end duration, times the route length; the point is then moved
        // that far along the route direction.
        float dis = (float)((DatabaseManager.SysTimeMS - data.nBeginTime) / (data.nEndTime - data.nBeginTime) * moveDir.magnitude);
        
        beginPos += moveDir.normalized * dis;

        scenePos.x = beginPos.x;
        scenePos.y = 0;
        scenePos.z = beginPos.z;

        SetScenePos();

        string gfbId = GameUtils.GetHashCode(data.gfbID);

        mapArmyLogic.SelectArmy(gfbId);

        mapDatabase.ReqsMapData(beginPos.x, beginPos.z);
    }

    /// <summary>
    /// 遍历战斗行军数据列表
    /// </summary>
    private void SetArmyLine()
    {
        // 用List效率比较高，遍历比较快
        int len;

        // Rebuilds march visuals each frame. The ids currently shown are fetched first, each
        // battle drawn this frame removes its id from those lists, and whatever remains at the end
        // is removed, so visuals whose battles vanished or left view are cleaned up.
        List<BattleData> battleDataList = battleDatabase.GetBattles();

        BattleData battleData;

        len = battleDataList.Count;
        
        // 设置系统时间
        double timeMS = DatabaseManager.SysTimeMS;

        // 因为创建者销毁时可能线路还在，故取现有的和正在创建中的集合之差集进行删除
        List<string> currentLineIds = mapLineLogic.GetLines();
        List<string> currentArmyIds = mapArmyLogic.GetArmys();
        List<string> currentActiveMonsterIds = mapActiveMonsterLogic.GetArmys();

        int i = 0;
        // A while loop because expired entries are removed in place; i is not advanced after a
        // removal since the next entry shifts into slot i.
        while (i < len)
        {
            battleData = battleDataList[i];
            // 其中一种类型的不会在地图上出现现,新加限制，自己发起的集结和援助再去请求创建出兵视角
            if (battleData.eventType == BattleEvent.ArmyHelp
                || battleData.eventType == BattleEvent.ArmyMass
                || battleData.eventType == BattleEvent.AllianceBase
                || battleData.eventType == BattleEvent.Alliance_Collecting
                || battleData.eventType == BattleEvent.SiegeBattle_Stay)
            {
                i++;
                continue;
            }
            // 线路显示
            if (timeMS >= battleData.last)
            {
                // 一定要将无效的行军Id也加入集合，否则下次就会跑进来设置线路
                mapLineLogic.RemoveLine(battleData.gfbID);
                mapArmyLogic.RemoveArmy(battleData.gfbID);
                mapActiveMonsterLogic.RemoveArmy(battleData.gfbID);
                battleDataList.RemoveAt(i);
                len--;
                continue;
            }

            // 只有一种colon_id为0的情况：进入战斗的时候。这时目标点采集数据为空，则取采集点对应的colony_id信息
            if (battleData.target_zoneid == 0)
            {
                battleData.target_zoneid = battleData.gather.zoneid;
            }
            // 暂时修改为击飞不会获取source_colony，应该自己跟自己的采集点，需要返回，原先只有自己的采集点出去采集会自动返回
            if (battleData.target_zoneid != 0 && battleData.target_zoneid != DatabaseManager.WorldMapDatabase.currentCheckServerId && battleData.isMy)
            {
                mapLineLogic.RemoveLine(battleData.gfbID);
                mapArmyLogic.RemoveArmy(battleData.gfbID);
                mapActiveMonsterLogic.RemoveArmy(battleData.gfbID);
                i++;
                continue;
            }

            // 刷屏不出资源采集线路——距离两个格子绘制钱币,可见在RangeCheck中做
            if (battleData.eventType == BattleEvent.Resource_Collect) { i++; continue; }

            // 行军显示
            // 攻击方不在地图上显示线段
            // 刷屏优化处理
            if (!battleData.isAttack && MapUtils.IsLineIntersectRect(battleData.startPos.x, battleData.startPos.z, battleData.endPos.x, battleData.endPos.z,
                MapUtils.rectLeftTopX, MapUtils.rectLeftTopY, MapUtils.rectRightBottomX, MapUtils.rectRightBottomY))
            {
                currentLineIds.Remove(battleData.gfbID);
                mapLineLogic.SetLine(battleData);

                // 大地图龙阵型需要特殊处理
                if (battleData.eventType != BattleEvent.DragonAtkPlayer_Go)
                {
                    currentArmyIds.Remove(battleData.gfbID);
                    mapArmyLogic.SetArmy(battleData);
                }
                else
                {
                    mapActiveMonsterLogic.SetArmy(battleData);
                    currentActiveMonsterIds.Remove(battleData.gfbID);
                }
            }
            i++;
        }

        // 删除无效的阵形或线路
        len = currentLineIds.Count;
        for (i = 0; i < len; i++) { mapLineLogic.RemoveLine(currentLineIds[i]); }

        len = currentArmyIds.Count;
        for (i = 0; i < len; i++) { mapArmyLogic.RemoveArmy(currentArmyIds[i]); }

        len = currentActiveMonsterIds.Count;
        for (i = 0; i < len; i++) { mapActiveMonsterLogic.RemoveArmy(currentActiveMonsterIds[i]); }
    }

    // 地图跳转：切换到首都/跳转到某个地图坐标
    private void MapJumpPos(int posX, int posY)
    {
        float worldX, worldZ;
        // Converts the grid cell to world x and z and moves the camera there with y forced to 0.
        HexUtils.GridToWorld(posX, posY, out worldX, out worldZ);

        scenePos.x = worldX;
        scenePos.y = 0;
        scenePos.z = worldZ;

        SetScenePos();
    }

    // 跳转到阵型位置
    private void MapArmyPos(BattleData battleData)
    {
        // Selects the army, centres on its current position from the battle database and requests
        // map data around it.
        mapArmyLogic.SelectArmy(battleData.gfbID);
        scenePos = battleDatabase.GetArmyPos(battleData);
        scenePos.y = 0;
        SetScenePos();

        mapDatabase.ReqsMapData(scenePos.x, scenePos.z);
    }

    private void SetScenePos()
    {
        // Every camera jump goes through here, and grid and floor are rebuilt after the move so
        // they match the new point.
        sceneCtl.Point = scenePos;
        sceneCtl.SetCameraPosition(false);


        mapGridLogic.SetGrid();
        mapFloorLogic.SetFloor();
    }

    private void CancelMapOperate()
    {
        // Selection effect and grid colours are always cleared; during a guide the operate view
        // and the selected army are left as they are.
        mapGridSelect.CancelEffect();
        mapGridLogic.ClearMapGridColor();
        if (!GuideManager.instance.IsGuide)
        {
            if (UIManager.Instance.IsShowView("MapOperateView"))
            {
                UIManager.Instance.HideView("MapOperateView");
            }
            mapOperate.SetArmy(null);
        }
    }

    private void FullScreenView(bool state)
    {
        // The flag means full screen is on, so the layers are shown when it is false and hidden
        // when it is true.
        state = !state;

        floorContainer.SetActive(state);
        gridContainer.SetActive(state);
        lineContainer.SetActive(state);
        armyContainer.SetActive(state);
        activeMonsterContainer.SetActive(state);
        decorateContainer.SetActive(state);
    }

    private void MouseEventHandler(SceneController.MouseEvent type, bool isUI, bool isInertia)
    {
        // Input callback given to SceneController in Init. While a city move or alliance build is
        // active, that helper takes all input, city move first.
        if (MapDatabase.isMoveCity)
        {
            mapMoveCity.MouseEventHandler(type, isUI);
            return;
        }
        
        if (MapDatabase.isAllianceBuild)
        {
            mapAllianceBuild.MouseEventHandler(type, isUI);
            return;
        }
        
        // Down records the scene point; on Up, an inertial scroll or a drag longer than one unit
        // requests map data for the new point, while short taps do not.
        if ((SceneController.MouseEvent.Down) == type)
        {
            if (!isUI)
            {
                downPoint = sceneCtl.Point;
            }
        }
        else if (SceneController.MouseEvent.Up == type)
        {
            if (!isUI)
            {
                Vector3 pos = sceneCtl.Point;

                if (isInertia || (pos - downPoint).magnitude > 1)
                {
                    mapDatabase.ReqsMapData(pos.x, pos.z);
                }
            }
        }
        else if (SceneController.MouseEvent.Click == type)
        {
            // A click stops camera motion; a click outside UI while the operate view is open only
            // closes that view.
            sceneCtl.StopMove();

            if (!isUI)
            {
                bool isOperateViewOpen = false;
                if (UIManager.Instance.IsShowView("MapOperateView"))
                {
                    isOperateViewOpen = true;
                }

                CancelMapOperate();

                if (isOperateViewOpen)
                {
                    return;
                }
            }

            RaycastHit hitInfo;

            // Hit tests run in the order Army, Monster, then the touch plane, each within 100
            // units, and the first hit decides the action. An army collider's parent name is used
            // as the army id.
            if (MapUtils.GetClickInfo(mCamera, Input.mousePosition, out hitInfo, 100, LayerMask.GetMask(new[] {"Army"})))
            {
                Transform trans = hitInfo.collider.transform;

                if (trans != null && trans.parent != null)
                {
                    MapArmy army = mapArmyLogic.GetArmy(trans.parent.name);
                    mapOperate.SetArmy(army);
                }
            }
            else if (MapUtils.GetClickInfo(mCamera, Input.mousePosition, out hitInfo, 100, LayerMask.GetMask(new[] {"Monster"})))
            {
                var trans = hitInfo.collider.transform;
                if (trans != null)
                {
                    var selfSelect = trans.GetComponent<MapGrid>();
                    if (null != selfSelect && null != selfSelect.mapData)
                    {
                        UIManager.Instance.ShowView("MapMonsterView", selfSelect.mapData.posX, selfSelect.mapData.posY);
                    }
                }
            }
            else
            {
                Vector3 hitPoint;

                // A ground tap converts the hit point to a hex cell, passes it to the grid logic
                // and clears any selected army.
                if (MapUtils.GetClickPosition(mCamera, Input.mousePosition, out hitPoint, "TouchCollider", 100, LayerMask.GetMask(new[] {"Touch"})))
                {
                    int x, y;
                    HexUtils.WorldToGrid(hitPoint.x, hitPoint.z, out x, out y);
                    mapGridLogic.ClickGrid(x, y);

                    mapOperate.SetArmy(null);
                }
            }
        }
    }

    public void ClickServerList(int serverId)
    {
        // Choosing the player's own server leaves the map connection and switches to the main-city
        // state; any other id connects to that server's map.
        if (serverId == DatabaseManager.WorldMapDatabase.myServerId)
        {
            GameMain.instance.connectMapLogic.DisconnectCurrent();
            GameMain.instance.fsm.State = GameState.STATE_MAINCITY;
        }
        else
        {
            GameMain.instance.connectMapLogic.ConnectMapServer(serverId);
        }
    }

    private void MainUICloseArmy()
    {
        // Clears the selected army when the main UI sends its close-army message.
        mapOperate.SetArmy(null);
    }
}
