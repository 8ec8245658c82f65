/*
 * Manages the home-city scene's building grids and building objects. It maps numbered grid slots
 * found under the "ScenePos" hierarchy into gridDic, places a HomeBuild for each BuildingData on
 * its grid in buildDic, and routes taps, camera moves and message-bus commands to views, server
 * requests and effects. The expected order is the constructor (message subscriptions), then
 * InitGrid (grid registration, lock state, guide hooks), then InitBuild, with CheckBuild resyncing
 * later and Dispose undoing the setup. A zoom-in stores the prior camera distance in
 * lookBuildDistance so the matching cancel can restore it, while nowBuild and nowGrid hold the
 * current focus. The black-door object has its own click menu and a timed bubble, and its open or
 * closed state depends on gate data and castle level.
 */
using System;
using System.Collections.Generic;
using Dragon;
using UnityEngine;

#region 场景主城建筑逻辑

/// <summary>
/// 场景主城建筑逻辑
/// </summary>
public class HomeBuildLogic : IMessage
{
    /// <summary>
    /// Camera and focus controller. Its isLimitRect flag is switched off during programmatic moves
    /// and back on in the move callbacks.
    /// </summary>
    private SceneController sceneCtl;

    /// <summary>
    /// Root that SetUnlockGrid searches for the "ziyuantian/&lt;config id&gt;" objects shown over
    /// locked grid areas.
    /// </summary>
    private Transform sceneLand;

    private BuildingDatabase buildingDatabase;

    /// <summary>
    /// Set in InitGrid from the "BuildingBlackDoor" child. Every black-door method here, and
    /// Dispose, assumes InitGrid has run.
    /// </summary>
    private BlackDoor buildBlackDoor;

    /// <summary>
    /// Base added to 1..35 in InitGrid, so resource grids are numbered 9301 through 9335. That
    /// number is both the gridDic key and the suffix of the "GridPosRes" child name.
    /// </summary>
    private int resNum = 9300;

    /// <summary>
    /// Base for feature grids: adding 1..14 gives 9201 through 9214, matching the "GridPosFea"
    /// child names.
    /// </summary>
    private int feaNum = 9200;

    /// <summary>
    /// Base for built-in grids: adding 1..5 gives 9101 through 9105, matching the "GridPosBuiltIn"
    /// child names.
    /// </summary>
    private int butNum = 9100;

    private const int resGridCount = 35;

    private const int feaGridCount = 14;

    private const int builtInGridCount = 5;

    /// <summary>
    /// Maps a grid number to its GridData for every registered slot. It is static, so all instances
    /// share it; each constructor replaces it and Dispose sets it to null. Built-in, feature and
    /// resource numbers (9101+, 9201+, 9301+) never collide with "other" grids, which are numbered
    /// from 1.
    /// </summary>
    public static Dictionary<int, GridData> gridDic;

    /// <summary>
    /// Maps an area id (the grid number a building sits on) to its spawned HomeBuild. SetBuild adds
    /// or replaces entries, RemoveBuild disposes them, and message 7118 hands the whole map to
    /// BuildingDatabase.
    /// </summary>
    private Dictionary<int, HomeBuild> buildDic;

    private HomeBuildOperate homeBuildOperate;

    /// <summary>
    /// Building the camera is focused on. CancelNearBuild recenters on it and then clears it.
    /// </summary>
    private HomeBuild nowBuild;

    /// <summary>
    /// Grid being looked at. MoveToGrid does nothing while it is null.
    /// </summary>
    private GridData nowGrid;

    /// <summary>
    /// Camera distance saved before a zoom-in. A value of 0 means no zoom is pending, so both
    /// cancel methods skip restoring the camera.
    /// </summary>
    private float lookBuildDistance;

    /// <summary>
    /// Building config preselected for ConstructionView. JumpToGrid sets it, IsGuide sets it during
    /// specific guide steps, and CancelLookGrid clears it.
    /// </summary>
    private BuildingConfig jumpBuildingConfig;

    /// <summary>
    /// Passed to ConstructionView. Both the grid-tap path and JumpToGrid set it to true before
    /// calling LookGrid.
    /// </summary>
    private bool isClickGrid;

    /// <summary>
    /// Set by JumpToGrid. MoveToGrid consumes it once to show the guide finger instead of opening
    /// the construction view.
    /// </summary>
    private bool isFinger;

    /// <summary>
    /// Grids highlighted by HasBuildGridShow or GridShowByType, kept so EndFlicker can hide exactly
    /// those grids.
    /// </summary>
    private List<GridData> showGridList = new List<GridData>();

    /// <summary>
    /// Registers this instance for each command that RecvMsg handles, and Dispose removes the same
    /// set. Creating an instance replaces the static gridDic, so grids registered by an earlier
    /// instance are no longer reachable through it.
    /// </summary>
    public HomeBuildLogic(SceneController sceneCtl, Transform sceneLand)
    {
        this.sceneCtl = sceneCtl;
        this.sceneLand = sceneLand;
        gridDic = new Dictionary<int, GridData>();
        buildDic = new Dictionary<int, HomeBuild>();
        homeBuildOperate = new HomeBuildOperate();
        buildingDatabase = DatabaseManager.BuildingDatabase;
        Message.instance.Add(2001, this);
        Message.instance.Add(2002, this);
        Message.instance.Add(2013, this);
        Message.instance.Add(2004, this);
        Message.instance.Add(2005, this);
        Message.instance.Add(2003, this);
        Message.instance.Add(2006, this);
        Message.instance.Add(2007, this);
        Message.instance.Add(2009, this);
        Message.instance.Add(3015, this);
        Message.instance.Add(2010, this);
        Message.instance.Add(2011, this);
        Message.instance.Add(9015, this);
        Message.instance.Add(2012, this);
        Message.instance.Add(8016, this);
        Message.instance.Add(5000, this);
        Message.instance.Add(5001, this);
        Message.instance.Add(7118, this);
        Message.instance.Add(7106, this);
    }

    /// <summary>
    /// Dispatches bus commands by id. data[] must carry the exact payload types each branch casts
    /// to, or the cast throws. Command 2003 accepts either a BuildingData or a HomeBuild. Command
    /// 2006 treats an int payload as an area id with data[1] as the operate flag, and any other
    /// payload as an eBuildingType with data[1] as isBuild.
    /// </summary>
    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 5001)
        {
            // The key is -1 only when no bubble timer is pending, so a second 5001 that arrives
            // before the callback runs is ignored instead of stacking bubbles.
            if (blackDoorTimerKey == -1)
            {
                buildBlackDoor.AddPao((UserDarkDoorBattleRes)data[0]);
                // The door cannot be clicked while the bubble shows. OnBlackDoorCallBack restores
                // the collider according to IsBuildBlackDoorOpen.
                buildBlackDoor.SetBoxColliderEnable(false);
                blackDoorTimerKey = TimerManager.instance.Add(OnBlackDoorCallBack, 2f, -1);
            }
        }
        else if (cmd == 5000)
        {
        }
        else if (cmd == 2003)
        {
            // The type checks pick the overload, and a payload of any other type is ignored.
            if (data[0] is BuildingData)
            {
                NearBuild((BuildingData)data[0]);
            }
            else if (data[0] is HomeBuild)
            {
                NearBuild((HomeBuild)data[0]);
            }
        }
        else if (cmd == 2001)
        {
            CancelLookBuild();
        }
        else if (cmd == 2002)
        {
            CancelLookGrid();
        }
        else if (cmd == 2013)
        {
            CancelNearBuild();
        }
        else if (cmd == 2004)
        {
            SetBuild((BuildingData)data[0]);
        }
        else if (cmd == 2005)
        {
            RemoveBuild((int)data[0]);
        }
        else if (cmd == 2006)
        {
            if (data[0] is int)
            {
                // For an int payload the bool is the Operate flag of JumpToBuild(int, bool); in
                // the else branch it is isBuild.
                JumpToBuild((int)data[0], (bool)data[1]);
            }
            else
            {
                JumpToBuild((eBuildingType)data[0], (bool)data[1]);
            }
        }
        else if (cmd == 2007)
        {
            JumpToGrid((eBuildingType)data[0], (bool)data[1]);
        }
        else if (cmd == 2009)
        {
            // Payload order is area id, amount, limit, resource property, donte value and double
            // flag, passed through HarvestRes to ResourceHarvestManager.
            HarvestRes((int)data[0], (int)data[1], (int)data[2], (eProperty)data[3], (int)data[4], (bool)data[5]);
        }
        else if (cmd == 3015)
        {
            UseHarvestSkill((int)data[0], (eProperty)data[1]);
        }
        else if (cmd == 2010)
        {
            ShowBuildOperate((int)data[0]);
        }
        else if (cmd == 2011)
        {
            BuildingUpLv((int)data[0]);
        }
        else if (cmd == 9015)
        {
            // Command 9015 opens the rank flow as if the rank building had been tapped; the bool
            // result is not needed here.
            IsRank(eBuildingType.Rank);
        }
        else if (cmd == 7106)
        {
            JumpToBuild(eBuildingType.Castle, false);
        }
        else if (cmd == 2012)
        {
            SetUnlockGrid();
        }
        else if (cmd == 8016)
        {
            PlayEffect((EffectType)data[0], (int)data[1], (eBuildingType)data[2]);
        }
        else if (cmd == 7118)
        {
            // Publishes the live buildDic reference, not a copy, to BuildingDatabase. CheckBuild
            // sends 7118 after every resync.
            DatabaseManager.BuildingDatabase.buildDic = buildDic;
        }
    }



    /// <summary>
    /// TimerManager key of the pending black-door bubble timer, or -1 when there is none.
    /// </summary>
    public int blackDoorTimerKey = -1;

    /// <summary>
    /// Timer callback that removes its own timer and resets the key on the first call, so any later
    /// call finds -1 and does nothing. It then re-syncs the door's collider and effect with
    /// IsBuildBlackDoorOpen, because the gate or castle level may have changed while the bubble
    /// showed.
    /// </summary>
    public void OnBlackDoorCallBack(int param)
    {
        if (blackDoorTimerKey != -1)
        {
            TimerManager.instance.Remove(blackDoorTimerKey);
            blackDoorTimerKey = -1;
            buildBlackDoor.RemovePao();
            if (IsBuildBlackDoorOpen())
            {
                buildBlackDoor.SetBoxColliderEnable(true);
                buildBlackDoor.SetEffectEnable(true);
            }
            else
            {
                buildBlackDoor.SetBoxColliderEnable(false);
                buildBlackDoor.SetEffectEnable(false);
            }
        }
    }

    /// <summary>
    /// Must run once per instance, before InitBuild. gridDic.Add throws on a duplicate number, and
    /// every "GridPos..." child must exist or GetComponent is called on null. Example: the third
    /// resource slot is found as child "GridPosRes9303" under ResPos and stored under key 9303 with
    /// type Res.
    /// </summary>
    public void InitGrid()
    {
        Transform transform = GameObject.Find("ScenePos").transform;
        Transform transform2 = transform.Find("BuiltInPos");
        Transform transform3 = transform.Find("FeaPos");
        Transform transform4 = transform.Find("ResPos");
        Transform transform5 = transform.Find("OtherPos");
        buildBlackDoor = transform.Find("BuildingBlackDoor").GetComponent<BlackDoor>();
        // The door's collider and effect are on only while IsBuildBlackDoorOpen holds, so a closed
        // door cannot be tapped.
        if (IsBuildBlackDoorOpen())
        {
            buildBlackDoor.SetBoxColliderEnable(true);
            buildBlackDoor.SetEffectEnable(true);
        }
        else
        {
            buildBlackDoor.SetBoxColliderEnable(false);
            buildBlackDoor.SetEffectEnable(false);
        }

        // These six guide ids target the door object, and Dispose removes the same six.
        GuideManager.instance.Add(501, buildBlackDoor.gameObject);
        GuideManager.instance.Add(511, buildBlackDoor.gameObject);
        GuideManager.instance.Add(521, buildBlackDoor.gameObject);
        GuideManager.instance.Add(502, buildBlackDoor.gameObject);
        GuideManager.instance.Add(512, buildBlackDoor.gameObject);
        GuideManager.instance.Add(522, buildBlackDoor.gameObject);

        Transform transform6;
        GridData component;
        for (int i = 1; i <= 5; i++)
        {
            transform6 = transform2.Find("GridPosBuiltIn" + (i + butNum));
            component = transform6.GetComponent<GridData>();
            component.Num = i + butNum;
            // Built-in grids are given type Fea. SetGridState therefore uses the feature floor for
            // them, and NearBuild routes them through its Fea switch (cases 9101–9105).
            component.Type = eBuildingGrid.Fea;
            gridDic.Add(component.Num, component);
        }

        for (int j = 1; j <= 14; j++)
        {
            transform6 = transform3.Find("GridPosFea" + (j + feaNum));
            component = transform6.GetComponent<GridData>();
            component.Num = j + feaNum;
            component.Type = eBuildingGrid.Fea;
            gridDic.Add(component.Num, component);
        }

        for (int k = 1; k <= 35; k++)
        {
            transform6 = transform4.Find("GridPosRes" + (k + resNum));
            component = transform6.GetComponent<GridData>();
            component.Num = k + resNum;
            component.Type = eBuildingGrid.Res;
            gridDic.Add(component.Num, component);
        }

        // "Other" grids are numbered 1..N, where N is the count of otherBuildings, and children
        // "GridPosOther1" to "GridPosOtherN" must exist.
        int count = buildingDatabase.otherBuildings.Count;
        for (int l = 1; l <= count; l++)
        {
            transform6 = transform5.Find("GridPosOther" + l);
            component = transform6.GetComponent<GridData>();
            component.Num = l;
            component.Type = eBuildingGrid.Other;
            gridDic.Add(component.Num, component);
        }
        // Lock state is applied only after all grids are registered, because SetUnlockGrid looks
        // grid ids up in gridDic.
        SetUnlockGrid();

        // The guide and dragon-fly hooks use TryGetValue, so a grid missing from gridDic simply
        // gets no hook.
        if (gridDic.TryGetValue(9301, out component))
        {
            GuideManager.instance.Add(3, component.gameObject);
            GuideManager.instance.Add(4, component.gameObject);
        }

        if (gridDic.TryGetValue(9201, out component))
        {
            GuideManager.instance.Add(9, component.gameObject);
            GuideManager.instance.Add(10, component.gameObject);
            GuideManager.instance.Add(21, component.gameObject);
            GuideManager.instance.Add(22, component.gameObject);
        }

        if (gridDic.TryGetValue(9302, out component))
        {
            GuideManager.instance.Add(15, component.gameObject);
            GuideManager.instance.Add(16, component.gameObject);
        }

        if (gridDic.TryGetValue(6, out component))
        {
            GuideManager.instance.Add(201, component.gameObject);
            DragonFlyManager.instance.Add(0, component.gameObject);
        }

        if (gridDic.TryGetValue(7, out component))
        {
            DragonFlyManager.instance.Add(1, component.gameObject);
        }

        if (gridDic.TryGetValue(8, out component))
        {
            DragonFlyManager.instance.Add(2, component.gameObject);
        }

        if (gridDic.TryGetValue(9, out component))
        {
            DragonFlyManager.instance.Add(3, component.gameObject);
        }

        if (gridDic.TryGetValue(10, out component))
        {
            DragonFlyManager.instance.Add(4, component.gameObject);
        }

        if (gridDic.TryGetValue(11, out component))
        {
            DragonFlyManager.instance.Add(5, component.gameObject);
        }

        if (gridDic.TryGetValue(2, out component))
        {
            DragonFlyManager.instance.Add(10, component.gameObject);
        }

        // The two database init calls run last, after the grid map and the door are set up.
        DatabaseManager.SiegeDataBase.InitSenceMod();
        DatabaseManager.BuildingDatabase.InitOtherMod();
    }

    /// <summary>
    /// Places every building from GetBuildings, then every building from otherBuildings, through
    /// SetBuild. SetBuild skips any building whose ID has no registered grid, so InitGrid must run
    /// first.
    /// </summary>
    public void InitBuild()
    {
        List<BuildingData> buildings = buildingDatabase.GetBuildings();
        int count;
        // count is reassigned in the loop condition, so the bound is re-read from the list on
        // every pass.
        for (int i = 0; i < (count = buildings.Count); i++)
        {
            SetBuild(buildings[i]);
        }

        List<BuildingData> otherBuildings = buildingDatabase.otherBuildings;
        for (int j = 0; j < (count = otherBuildings.Count); j++)
        {
            SetBuild(otherBuildings[j]);
        }
    }

    /// <summary>
    /// 给城建农场等定位
    /// </summary>
    public void CheckScenePos()
    {
        GridData gridData;
        // The camera is snapped (not animated) to grid 9302, with Y flattened by GetIgnoreYPos,
        // only during guide step 47 and only if that grid is registered.
        if (GuideManager.instance.Id == 47 && gridDic.TryGetValue(9302, out gridData))
        {
            Vector3 position = gridData.transform.position;
            sceneCtl.GetIgnoreYPos(ref position);
            sceneCtl.Point = position;
            sceneCtl.SetCameraPosition();
        }
    }

    /// <summary>
    /// Creates the HomeBuild for a building's area the first time and reuses it afterwards. While
    /// BuildingDatabase.isChangeMode is set, an existing one is torn down and re-created from
    /// buildingData.Prefab so the new model appears. A BuildingData whose ID is not a key in
    /// gridDic is ignored entirely.
    /// </summary>
    public void SetBuild(BuildingData buildingData)
    {
        GridData gridData;
        if (gridDic.TryGetValue(buildingData.ID, out gridData))
        {
            HomeBuild homeBuild;
            if (!buildDic.TryGetValue(buildingData.ID, out homeBuild))
            {
                homeBuild = HomeBuild.Create(buildingData.Prefab);
                buildDic.Add(buildingData.ID, homeBuild);
            }
            else if (DatabaseManager.BuildingDatabase.isChangeMode)
            {
                homeBuild.DeleteModel(homeBuild.mTransform.gameObject);
                homeBuild = HomeBuild.Create(buildingData.Prefab);
                homeBuild.SetModel();
                buildDic[buildingData.ID] = homeBuild;
            }

            // Applied on every call, including reuse, so a level or type change in buildingData
            // reaches the existing object.
            homeBuild.SetData(gridData, buildingData);
            // A hidden floor marks the grid as occupied, and RemoveBuild shows it again.
            SetGridState(gridData.Num, false);
        }
    }

    /// <summary>
    /// Disposes and forgets the HomeBuild on the area, if there is one, and shows the grid floor
    /// again. An area id not in gridDic does nothing.
    /// </summary>
    public void RemoveBuild(int areaId)
    {
        GridData gridData;
        if (gridDic.TryGetValue(areaId, out gridData))
        {
            HomeBuild homeBuild;
            if (buildDic.TryGetValue(areaId, out homeBuild))
            {
                buildDic.Remove(areaId);
                homeBuild.Dispose();
            }

            SetGridState(gridData.Num, true);
        }
    }

    /// <summary>
    /// Resyncs scene objects with the database. It starts from every area id currently in buildDic,
    /// strikes out each id the database still lists while calling SetBuild on it, and removes
    /// whatever is left. Example: buildDic holds 9201 and 9301 and the database now lists 9201 and
    /// 9302; 9201 is updated, 9302 is created and 9301 is disposed.
    /// </summary>
    public void CheckBuild()
    {
        // A separate list is needed because SetBuild and RemoveBuild both change buildDic.
        List<int> removeIds = new List<int>(buildDic.Keys);
        List<BuildingData> buildings = buildingDatabase.GetBuildings();
        for (int i = 0; i < buildings.Count; i++)
        {
            removeIds.Remove(buildings[i].ID);
            SetBuild(buildings[i]);
        }

        List<BuildingData> otherBuildings = buildingDatabase.otherBuildings;
        for (int j = 0; j < otherBuildings.Count; j++)
        {
            removeIds.Remove(otherBuildings[j].ID);
            SetBuild(otherBuildings[j]);
        }

        for (int k = 0; k < removeIds.Count; k++)
        {
            RemoveBuild(removeIds[k]);
        }

        // This instance is itself subscribed to 7118, and that RecvMsg branch republishes buildDic
        // to BuildingDatabase.
        Message.instance.Send(7118);
    }

    /// <summary>
    /// Shows (true) or hides (false) a grid's floor child. Fea grids use "GridFeaFloor" and every
    /// other type, Other grids included, uses "GridResFloor". Missing grids or floors are skipped.
    /// </summary>
    public void SetGridState(int id, bool state)
    {
        GridData gridData;
        if (gridDic.TryGetValue(id, out gridData))
        {
            string floorName = gridData.Type == eBuildingGrid.Fea ? "GridFeaFloor" : "GridResFloor";
            Transform floor = gridData.transform.Find(floorName);
            if (floor != null)
            {
                floor.gameObject.SetActive(state);
            }
        }
    }

    /// <summary>
    /// The door is open only when all of these hold: a current gate exists, its status is not 1, a
    /// SiegeSquare building exists, and the highest castle meets the gate's level. Gate 1 needs
    /// level 6, gate 2 needs 10, gate 3 needs 15, and other gate ids need none. Example: gate 2
    /// with castle level 9 fails the level-10 check and returns false.
    /// </summary>
    public bool IsBuildBlackDoorOpen()
    {
        MsgDarkDoorList curr = DatabaseManager.PVEDataBase.GetCurrGate();
        if (curr == null)
        {
            return false;
        }

        if (curr.status == 1)
        {
            return false;
        }

        BuildingData superLevelBuilding = DatabaseManager.BuildingDatabase.GetSuperLevelBuilding(eBuildingType.SiegeSquare);
        if (superLevelBuilding == null)
        {
            return false;
        }

        // The variable is reused for the castle; the SiegeSquare result only mattered for the null
        // check above.
        superLevelBuilding = DatabaseManager.BuildingDatabase.GetSuperLevelBuilding(eBuildingType.Castle);
        if (curr.id == 1 && superLevelBuilding.Level < 6)
        {
            return false;
        }

        if (curr.id == 2 && superLevelBuilding.Level < 10)
        {
            return false;
        }

        if (curr.id == 3 && superLevelBuilding.Level < 15)
        {
            return false;
        }

        return true;
    }


    /// <summary>
    /// Does nothing when another guide is active. Otherwise it re-syncs the door's collider and
    /// effect and, if the door is open and the current gate's guide (501, 511 or 521) is not yet
    /// done, starts that guide. It returns true only when it starts one.
    /// </summary>
    public bool CheckBuildBlackDoorGuide()
    {
        if (!GuideManager.instance.IsOtherGuide)
        {
            if (IsBuildBlackDoorOpen())
            {
                buildBlackDoor.SetBoxColliderEnable(true);
                buildBlackDoor.SetEffectEnable(true);
                //添加引导步骤:
                MsgDarkDoorList curr = DatabaseManager.PVEDataBase.GetCurrGate();
                if (curr.id == 1)
                {
                    if (!GuideManager.instance.isGuideIdDone(501))
                    {
                        UIManager.Instance.ShowView("MainUIView");
                        if (UIManager.Instance.IsShowView("GiftDetailsView"))
                        {
                            UIManager.Instance.HideView("GiftDetailsView");
                        }

                        if (UIManager.Instance.IsShowView("ContinueSignInView"))
                        {
                            UIManager.Instance.HideView("ContinueSignInView");
                        }

                        GuideManager.instance.GType = 501;
                        return true;
                    }
                }
                else if (curr.id == 2)
                {
                    if (!GuideManager.instance.isGuideIdDone(511))
                    {
                        UIManager.Instance.ShowView("MainUIView");
                        if (UIManager.Instance.IsShowView("GiftDetailsView"))
                        {
                            UIManager.Instance.HideView("GiftDetailsView");
                        }

                        if (UIManager.Instance.IsShowView("ContinueSignInView"))
                        {
                            UIManager.Instance.HideView("ContinueSignInView");
                        }

                        GuideManager.instance.GType = 511;
                        return true;
                    }
                }
                else if (curr.id == 3)
                {
                    if (!GuideManager.instance.isGuideIdDone(521))
                    {
                        UIManager.Instance.ShowView("MainUIView");
                        if (UIManager.Instance.IsShowView("GiftDetailsView"))
                        {
                            UIManager.Instance.HideView("GiftDetailsView");
                        }

                        if (UIManager.Instance.IsShowView("ContinueSignInView"))
                        {
                            UIManager.Instance.HideView("ContinueSignInView");
                        }

                        GuideManager.instance.GType = 521;
                        return true;
                    }
                }
            }
            else
            {
                buildBlackDoor.SetBoxColliderEnable(false);
                buildBlackDoor.SetEffectEnable(false);
            }
        }

        return false;    
    }
    /// <summary>
    /// Callback passed to MapOperateView by ClickBuild. It closes the menu and acts only when obj
    /// carries a BlackDoor. Details shows the localized title and text with "&lt;br&gt;" turned
    /// into newlines, Investigation opens the spy view, and Attack opens BattleView at the player's
    /// own map coordinates. posX and poxY are not read.
    /// </summary>
    public void OnClickMapOperateAction(eMapOperate type, GameObject obj, int posX, int poxY)
    {
        UIManager.Instance.HideView("MapOperateView");
        BlackDoor component = obj.GetComponent<BlackDoor>();
        if (component != null)
        {
            switch (type)
            {
                case eMapOperate.BlackDoorDetails:
                {
                    string language = LanguageManager.Instance.GetLanguage("BlackDoor");
                    string language2 = LanguageManager.Instance.GetLanguage("BlackDoorInfo").Replace("<br>", "\n");
                    UIManager.Instance.ShowView("SixDayHelpView", language, language2);
                    break;
                }
                case eMapOperate.Investigation:
                {
                    UIManager.Instance.ShowView("SpyPVEView");
                    break;
                }
                case eMapOperate.Attack:
                {
                    UIManager.Instance.ShowView("BattleView", DatabaseManager.PlayerDatabase.Player.posX,
                        DatabaseManager.PlayerDatabase.Player.posY, LanguageManager.Instance.GetLanguage("BlackDoor"),
                        BattleType.BlackDoor);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Tap handler for scene objects. A tap on the door moves the camera and shows the door's
    /// three-option menu. Otherwise it tries, in order, locked grid areas, empty grids and then
    /// buildings; the first building branch that matches consumes the tap. Only buildings that
    /// reach the end get the camera focus and operation menu through LookBuild.
    /// </summary>
    public void ClickBuild(GameObject obj)
    {
        TaskSkipLogic.Instance.IsGuide = false;
        BlackDoor component = obj.GetComponent<BlackDoor>();
        if (component != null)
        {
            Vector3 position = component.transform.position;
            sceneCtl.isLimitRect = true;
            sceneCtl.GetIgnoreYPos(ref position);
            sceneCtl.MoveTo(position, MoveToBuild);
            List<eMapOperate> list = new List<eMapOperate>
            {
                eMapOperate.BlackDoorDetails, eMapOperate.Investigation, eMapOperate.Attack
            };
            UIManager.Instance.ShowView("MapOperateView", MapOperateType.BlackDoor, obj.transform, list,
                new Action<eMapOperate, GameObject, int, int>(OnClickMapOperateAction));
            UIManager.Instance.HideView("BuildingView");
            SoundManager.instance.Play(110);
        }
        else
        {
            UIManager.Instance.HideView("MapOperateView");
            // A "ResLock<n>" object with a config opens the unlock view or a tip and ends the tap.
            if (IsLockGrid(obj))
            {
                return;
            }

            BuildingData buildingData = null;
            GridData component2 = obj.GetComponent<GridData>();
            if (component2 != null)
            {
                CheckGridGuide(component2);
                buildingData = buildingDatabase.GetBuilding(component2.Num);
                // A grid with no building data, or with data whose buildingID is 0, counts as
                // empty. In change-build mode the grid is posted with message 9040; otherwise the
                // construction flow starts through LookGrid.
                if (buildingData == null || (buildingData != null && buildingData.buildingID == 0))
                {
                    SoundManager.instance.Play(60);
                    if (buildingDatabase.isChangeBuild)
                    {
                        Message.instance.Send(9040, null, component2);
                    }
                    else
                    {
                        isClickGrid = true;
                        LookGrid(component2);
                    }

                    return;
                }
            }

            // The HomeBuild is looked up by area id first, then on the tapped object, then on its
            // parent, so a tap on a child collider of a building model still resolves.
            HomeBuild value = null;
            if (buildingData != null)
            {
                buildDic.TryGetValue(buildingData.ID, out value);
            }

            if (value == null)
            {
                value = obj.GetComponent<HomeBuild>();
                if (value == null && obj.transform.parent != null)
                {
                    value = obj.transform.parent.GetComponent<HomeBuild>();
                }
            }

            TaskSkipLogic.Instance.armyCfg = null;
            if (value != null)
            {
                buildingData = value.buildingData;
                ClickSound(buildingData);
                // In change-build mode only built, removable buildings (buildingID > 0 and
                // config.isRemove 1) are posted with 9040, and the tap ends either way.
                if (buildingDatabase.isChangeBuild)
                {
                    if (buildingData.buildingID > 0 && buildingData.config.isRemove == 1)
                    {
                        Message.instance.Send(9040, value, null);
                    }

                    return;
                }

                CheckBuildingGuide(buildingData);
                // A building whose type is 0 ends the tap after the sound and guide checks.
                if (buildingData.Type == 0)
                {
                    return;
                }

                if (buildingData.Type == eBuildingType.Dragon)
                {
                    // For the Dragon building, the info is requested and the camera focuses on it,
                    // but LookBuild skips the operation menu for this type.
                    buildingDatabase.IsShowDragon(0);
                    DatabaseManager.DragonCliffDatabase.RequestInfo();
                    LookBuild(value);
                    return;
                }

                if (buildingData.Type == eBuildingType.Pub)
                {
                    buildingDatabase.IsOpenPub();
                    return;
                }

                if (buildingData.Type == eBuildingType.WarehouseRole)
                {
                    if (buildingDatabase.isWarehouseInterest)
                    {
                        DatabaseManager.AllianceBuildDatabase.OpenWarehouseInterestView();
                    }

                    return;
                }

                if (IsRank(buildingData.Type))
                {
                    return;
                }

                if (buildingData.Type == eBuildingType.Ship)
                {
                    if (DatabaseManager.PlayerDatabase.Player.mflag == 0)
                    {
                        UIManager.Instance.ShowView<ThaneChangeNameView>("ThaneChangeNameView");
                        UIManager.Instance.SendNotification("FROM_RANKBOARD");
                        UIManager.GuideView(LanguageManager.Instance.GetLanguage("ALLIANCE_RANK_TIP2"), true);
                    }
                    else
                    {
                        Client.Instance.ClientSender.UserActivityReq();
                    }

                    return;
                }

                if (buildingData.Type == eBuildingType.Tower)
                {
                    string parameter = LanguageManager.Instance.GetParameter("TowerUnlockLevel");
                    // The tower opens only when the castle level is at least the
                    // "TowerUnlockLevel" parameter, and int.Parse throws if that parameter is not
                    // an integer. When the level suffices, the tap continues through the remaining
                    // checks.
                    if (buildingDatabase.CastleBuilding.Level < int.Parse(parameter))
                    {
                        UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("TowerLockTips"),
                            parameter));
                        return;
                    }
                }

                // After the type checks the priority is: free finish, alliance help for the build,
                // the laboratory cases, harvest, then soldier pickup. Each one sends its request
                // and ends the tap.
                if (buildingData.IsFree)
                {
                    buildingDatabase.ReqsBuildFree(buildingData);
                    return;
                }

                if (buildingDatabase.IsBuildHelp(buildingData))
                {
                    Client.Instance.ClientSender.RequestSendAllianceHelp(buildingData.ID, 1);
                    return;
                }

                if (buildingData.Type == eBuildingType.Laboratory)
                {
                    // When tech work can be finished free, one accelerate request matching
                    // techType is sent, and the tap ends even if techType matches none of the
                    // three.
                    if (DatabaseManager.TechnologyDatabase.IsFree())
                    {
                        if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Building)
                        {
                            Client.Instance.ClientSender.TechnologyAccUpgrade(1);
                        }
                        else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Skill)
                        {
                            Client.Instance.ClientSender.RequestPlayerSkillUpgradeAcceleration(1);
                        }
                        else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.WallTech)
                        {
                            Client.Instance.ClientSender.UserBuildTechUpgradeSpeedReq(1);
                        }

                        return;
                    }

                    // Help codes 2, 3 and 4 select the tech kind for RequestSendAllianceHelp. When
                    // techType matches none of them, num stays 0 and the tap falls through to the
                    // later checks.
                    if (buildingDatabase.IsLaboratoryHelp(buildingData))
                    {
                        int num = 0;
                        if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Building)
                        {
                            num = 2;
                        }
                        else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Skill)
                        {
                            num = 3;
                        }
                        else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.WallTech)
                        {
                            num = 4;
                        }

                        if (num == 2 || num == 3 || num == 4)
                        {
                            Client.Instance.ClientSender.RequestSendAllianceHelp(DatabaseManager.TechnologyDatabase
                                .curUpgradeType, num);
                            return;
                        }
                    }
                }

                if (buildingData.buildingID > 0 && buildingData.IsHarvest)
                {
                    // During a guide no harvest is requested, but the tap is still consumed.
                    if (!GuideManager.instance.IsGuide)
                    {
                        buildingDatabase.ReqsHarvest(buildingData);
                    }

                    return;
                }

                if (buildingData.Type == eBuildingType.Training || buildingData.Type == eBuildingType.Training2 ||
                    buildingData.Type == eBuildingType.Training3)
                {
                    // Training buildings listed in trainingPaoList have soldiers ready to collect.
                    // The request is keyed by buildingID, not by area id.
                    if (buildingDatabase.trainingPaoList.Contains(buildingData.buildingID))
                    {
                        Client.Instance.ClientSender.RequestReceiveSoldier(buildingData.buildingID);
                        return;
                    }
                }

                // The hospital request is sent without returning, so the tap continues down to
                // LookBuild.
                if (buildingData.Type == eBuildingType.Hospital)
                {
                    DatabaseManager.HospitalDatabase.curCollectNum = 0;
                    Client.Instance.ClientSender.GetAutoCureCompleteSolider();
                }

                // Dragon position n uses dragonInfos[n-1] and sends 6076 with that info and index
                // n-1, but only when its iID is non-zero, so the list must hold at least n
                // entries. All five positions end the tap whether or not GetIsOnClick allows it.
                if (buildingData.Type == eBuildingType.DragonPosition1)
                {
                    if (DatabaseManager.DragonCliffDatabase.GetIsOnClick(1))
                    {
                        buildingDatabase.IsShowDragon(1);
                        UIManager.Instance.ShowView("DragonBuffView", false, 1);
                        List<AllDragonInfo> dragonInfos = DatabaseManager.DragonCliffDatabase.GetdragonInfos();
                        if (dragonInfos[0].iID != 0)
                        {
                            Message.instance.Send(6076, dragonInfos[0], 0);
                        }
                    }

                    return;
                }

                if (buildingData.Type == eBuildingType.DragonPosition2)
                {
                    if (DatabaseManager.DragonCliffDatabase.GetIsOnClick(2))
                    {
                        buildingDatabase.IsShowDragon(2);
                        UIManager.Instance.ShowView("DragonBuffView", false, 2);
                        List<AllDragonInfo> dragonInfos2 = DatabaseManager.DragonCliffDatabase.GetdragonInfos();
                        if (dragonInfos2[1].iID != 0)
                        {
                            Message.instance.Send(6076, dragonInfos2[1], 1);
                        }
                    }

                    return;
                }

                if (buildingData.Type == eBuildingType.DragonPosition3)
                {
                    if (DatabaseManager.DragonCliffDatabase.GetIsOnClick(3))
                    {
                        buildingDatabase.IsShowDragon(3);
                        UIManager.Instance.ShowView("DragonBuffView", false, 3);
                        List<AllDragonInfo> dragonInfos3 = DatabaseManager.DragonCliffDatabase.GetdragonInfos();
                        if (dragonInfos3[2].iID != 0)
                        {
                            Message.instance.Send(6076, dragonInfos3[2], 2);
                        }
                    }

                    return;
                }

                if (buildingData.Type == eBuildingType.DragonPosition4)
                {
                    if (DatabaseManager.DragonCliffDatabase.GetIsOnClick(4))
                    {
                        buildingDatabase.IsShowDragon(4);
                        UIManager.Instance.ShowView("DragonBuffView", false, 4);
                        List<AllDragonInfo> dragonInfos4 = DatabaseManager.DragonCliffDatabase.GetdragonInfos();
                        if (dragonInfos4[3].iID != 0)
                        {
                            Message.instance.Send(6076, dragonInfos4[3], 3);
                        }
                    }

                    return;
                }

                if (buildingData.Type == eBuildingType.DragonPosition5)
                {
                    if (DatabaseManager.DragonCliffDatabase.GetIsOnClick(5))
                    {
                        buildingDatabase.IsShowDragon(5);
                        UIManager.Instance.ShowView("DragonBuffView", false, 5);
                        List<AllDragonInfo> dragonInfos5 = DatabaseManager.DragonCliffDatabase.GetdragonInfos();
                        if (dragonInfos5[4].iID != 0)
                        {
                            Message.instance.Send(6076, dragonInfos5[4], 4);
                        }
                    }

                    return;
                }

                // Reached only by buildings that no earlier branch consumed.
                LookBuild(value);
            }
        }
    }

    /// <summary>
    /// Tears down what the constructor and InitGrid set up: guide ids, the message subscriptions,
    /// spawned buildings, the operate helper, highlighted grids, the door timer and the door
    /// itself. The static gridDic is set to null, so any code that reads it afterwards sees null.
    /// buildBlackDoor is disposed unconditionally, so InitGrid must have run.
    /// </summary>
    public void Dispose()
    {
        GuideManager.instance.Remove(3);
        GuideManager.instance.Remove(4);
        GuideManager.instance.Remove(9);
        GuideManager.instance.Remove(10);
        GuideManager.instance.Remove(21);
        GuideManager.instance.Remove(22);
        GuideManager.instance.Remove(15);
        GuideManager.instance.Remove(16);
        GuideManager.instance.Remove(501);
        GuideManager.instance.Remove(511);
        GuideManager.instance.Remove(521);
        GuideManager.instance.Remove(502);
        GuideManager.instance.Remove(512);
        GuideManager.instance.Remove(522);
        Message.instance.Remove(2001, this);
        Message.instance.Remove(2003, this);
        Message.instance.Remove(2004, this);
        Message.instance.Remove(2005, this);
        Message.instance.Remove(2002, this);
        Message.instance.Remove(2007, this);
        Message.instance.Remove(3015, this);
        Message.instance.Remove(2009, this);
        Message.instance.Remove(2006, this);
        Message.instance.Remove(2010, this);
        Message.instance.Remove(2011, this);
        Message.instance.Remove(9015, this);
        Message.instance.Remove(2012, this);
        Message.instance.Remove(8016, this);
        Message.instance.Remove(5000, this);
        Message.instance.Remove(5001, this);
        Message.instance.Remove(7118, this);
        Message.instance.Remove(7106, this);
        Message.instance.Remove(2013, this);
        sceneCtl = null;
        sceneLand = null;
        // soundBuilding is reset so the first tap after a reload plays its sound, even on the same
        // building type.
        buildingDatabase.soundBuilding = eBuildingType.None;
        buildingDatabase = null;
        EndFlicker();
        if (homeBuildOperate != null)
        {
            homeBuildOperate.Dispose();
            homeBuildOperate = null;
        }

        nowBuild = null;
        nowGrid = null;
        if (gridDic != null)
        {
            gridDic.Clear();
            gridDic = null;
        }

        if (buildDic != null)
        {
            // Each spawned building is disposed before the map is cleared.
            foreach (HomeBuild value in buildDic.Values)
            {
                value.Dispose();
            }

            buildDic.Clear();
            buildDic = null;
        }

        jumpBuildingConfig = null;
        // Clears the grid reference that MoveToGrid stored in BuildingDatabase.
        DatabaseManager.BuildingDatabase.gridData = null;

        if (blackDoorTimerKey != -1)
        {
            TimerManager.instance.Remove(blackDoorTimerKey);
            blackDoorTimerKey = -1;
        }

        buildBlackDoor.Dispose();
        buildBlackDoor = null;
    }

    /// <summary>
    /// Plays a per-type tap sound only when the type differs from the one last recorded in
    /// buildingDatabase.soundBuilding, so repeated taps on one type stay silent after the first.
    /// Example: a Castle tap plays 41, a second Castle tap plays nothing, and a Hospital tap then
    /// plays 46. The three training types share sound 42, and WarehouseRole is recorded but plays
    /// nothing.
    /// </summary>
    private void ClickSound(BuildingData buildingData)
    {
        if (buildingDatabase.soundBuilding != buildingData.Type)
        {
            buildingDatabase.soundBuilding = buildingData.Type;
            switch (buildingData.Type)
            {
                case eBuildingType.Castle:
                    SoundManager.instance.Play(41);
                    break;
                case eBuildingType.Training:
                    SoundManager.instance.Play(42);
                    break;
                case eBuildingType.Wigwam:
                    SoundManager.instance.Play(56);
                    break;
                case eBuildingType.Arsenal:
                    SoundManager.instance.Play(49);
                    break;
                case eBuildingType.GoldOre:
                    SoundManager.instance.Play(54);
                    break;
                case eBuildingType.Sawmill:
                    SoundManager.instance.Play(55);
                    break;
                case eBuildingType.Warehouse:
                    SoundManager.instance.Play(44);
                    break;
                case eBuildingType.Hospital:
                    SoundManager.instance.Play(46);
                    break;
                case eBuildingType.DragonCamp:
                    SoundManager.instance.Play(43);
                    break;
                case eBuildingType.Overlook:
                    SoundManager.instance.Play(53);
                    break;
                case eBuildingType.Laboratory:
                    SoundManager.instance.Play(47);
                    break;
                case eBuildingType.Smithy:
                    SoundManager.instance.Play(50);
                    break;
                case eBuildingType.Embassy:
                    SoundManager.instance.Play(45);
                    break;
                case eBuildingType.Market:
                    SoundManager.instance.Play(48);
                    break;
                case eBuildingType.Horn:
                    SoundManager.instance.Play(51);
                    break;
                case eBuildingType.Tower:
                    SoundManager.instance.Play(52);
                    break;
                case eBuildingType.Quarry:
                    SoundManager.instance.Play(57);
                    break;
                case eBuildingType.IronOre:
                    SoundManager.instance.Play(58);
                    break;
                case eBuildingType.Ship:
                    SoundManager.instance.Play(91);
                    break;
                case eBuildingType.Wall:
                    SoundManager.instance.Play(59);
                    break;
                case eBuildingType.Dragon:
                    SoundManager.instance.Play(92);
                    break;
                case eBuildingType.Training2:
                    SoundManager.instance.Play(42);
                    break;
                case eBuildingType.Training3:
                    SoundManager.instance.Play(42);
                    break;
                case eBuildingType.ContinueSignIn:
                    SoundManager.instance.Play(109);
                    break;
                case eBuildingType.Wish:
                    SoundManager.instance.Play(111);
                    break;
                case eBuildingType.Rank:
                    SoundManager.instance.Play(108);
                    break;
                case eBuildingType.Pub:
                    SoundManager.instance.Play(107);
                    break;
                case eBuildingType.SiegeSquare:
                    SoundManager.instance.Play(106);
                    break;
                case eBuildingType.WarehouseRole:
                    break;
            }
        }
    }

    /// <summary>
    /// For each grid limit config, a locked area has its grid objects deactivated and the matching
    /// "ziyuantian/&lt;id&gt;" object under sceneLand activated; an unlocked area gets the reverse.
    /// Grid ids not in gridDic and missing scene objects are skipped. Called from InitGrid and on
    /// message 2012.
    /// </summary>
    private void SetUnlockGrid()
    {
        List<GridLimitConfig> gridLimitList = buildingDatabase.GridLimitList;
        int count = gridLimitList.Count;
        for (int i = 0; i < count; i++)
        {
            GridLimitConfig gridLimitConfig = gridLimitList[i];
            bool flag = buildingDatabase.IsLockGrid(gridLimitConfig);
            int count2;
            for (int j = 0; j < (count2 = gridLimitConfig.gridId.Count); j++)
            {
                GridData value;
                if (gridDic.TryGetValue(gridLimitConfig.gridId[j], out value))
                {
                    value.gameObject.SetActive(!flag);
                }
            }

            Transform transform = sceneLand.Find("ziyuantian/" + gridLimitConfig.id);
            if (transform != null)
            {
                transform.gameObject.SetActive(flag);
            }
        }
    }

    /// <summary>
    /// Recognizes lock objects by the name "ResLock" followed by a config id; for example,
    /// "ResLock3" gives id 3. When a config is found the tap is consumed: UnlockGridView opens if
    /// the grid can be unlocked now, otherwise a tip shows unLockLimit. Other names, or ids with no
    /// config, return false so normal tap handling continues. A non-numeric suffix makes int.Parse
    /// throw.
    /// </summary>
    private bool IsLockGrid(GameObject obj)
    {
        string name = obj.name;
        if (name.StartsWith("ResLock"))
        {
            int num = int.Parse(name.Replace("ResLock", string.Empty));
            GridLimitConfig gridLimitConfig = buildingDatabase.GetGridLimitConfig(num);
            if (gridLimitConfig != null)
            {
                if (buildingDatabase.IsUnlockGrid(gridLimitConfig))
                {
                    UIManager.Instance.ShowView("UnlockGridView", gridLimitConfig);
                }
                else
                {
                    string language = LanguageManager.Instance.GetLanguage("2010101");
                    UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("NeedBuildLevelTip"),
                        gridLimitConfig.unLockLimit, language));
                }

                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns true only for the Rank type, after opening the rename view (when mflag is 0) or the
    /// rankboard. Callers stop processing on true.
    /// </summary>
    private bool IsRank(eBuildingType type)
    {
        if (type == eBuildingType.Rank)
        {
            if (DatabaseManager.PlayerDatabase.Player.mflag == 0)
            {
                UIManager.Instance.ShowView<ThaneChangeNameView>("ThaneChangeNameView");
                UIManager.Instance.SendNotification("FROM_RANKBOARD");
                UIManager.GuideView(LanguageManager.Instance.GetLanguage("ALLIANCE_RANK_TIP2"), true);
            }
            else
            {
                UIManager.Instance.ShowView<RankboardView>("RankboardView");
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// 显示点击建筑的操作界面
    /// </summary>
    /// <param name="areaId"></param>
    private void ShowBuildOperate(int areaId)
    {
        HomeBuild value;
        if (buildDic.TryGetValue(areaId, out value))
        {
            homeBuildOperate.SetOperate(value);
        }
    }

    /// <summary>
    /// Re-checks the black door first, since a level-up can cross a castle threshold in
    /// IsBuildBlackDoorOpen. It then plays a level-up effect at the building: Castle and Wall each
    /// have their own prefab, and other buildings get one chosen by grid (Fea or Res). A building
    /// on an Other grid that is neither Castle nor Wall gets no effect.
    /// </summary>
    private void BuildingUpLv(int areaId)
    {
        CheckBuildBlackDoorGuide();
        HomeBuild value;
        if (buildDic.TryGetValue(areaId, out value))
        {
            BuildingData buildingData = value.buildingData;
            if (buildingData.Type == eBuildingType.Castle)
            {
                ParticleManager.instance.Add("Prefabs/Effect", "Eft_BuildingUpLv3", 0f, value.mTransform);
            }
            else if (buildingData.Type == eBuildingType.Wall)
            {
                ParticleManager.instance.Add("Prefabs/Effect", "Eft_BuildingUpLv4", 0f, value.mTransform);
            }
            else if (buildingData.Grid == eBuildingGrid.Fea)
            {
                ParticleManager.instance.Add("Prefabs/Effect", "Eft_BuildingUpLv2", 0f, value.mTransform);
            }
            else if (buildingData.Grid == eBuildingGrid.Res)
            {
                ParticleManager.instance.Add("Prefabs/Effect", "Eft_BuildingUpLv1", 0f, value.mTransform);
            }
        }
    }

    /// <summary>
    /// Focuses the camera on a building. A building in a collectible state (free finish, training
    /// with soldiers ready, or hospital with isHospitalPao) gets the guide pointer instead of the
    /// menu. Dragon gets neither, and every other building opens the operate menu unless isOperate
    /// is false.
    /// </summary>
    private void LookBuild(HomeBuild homeBuild, bool isOperate = true)
    {
        nowBuild = homeBuild;
        Vector3 position = homeBuild.mTransform.position;
        // isLimitRect is off during the move, and MoveToBuild turns it back on when the move ends.
        sceneCtl.isLimitRect = false;
        sceneCtl.GetIgnoreYPos(ref position);
        sceneCtl.MoveTo(position, MoveToBuild);
        BuildingData buildingData = nowBuild.buildingData;
        if (buildingData.IsFree || ((buildingData.Type == eBuildingType.Training ||
                                     buildingData.Type == eBuildingType.Training2 ||
                                     buildingData.Type == eBuildingType.Training3) &&
                                    buildingDatabase.trainingPaoList.Contains(buildingData.buildingID)) ||
            (buildingData.Type == eBuildingType.Hospital && buildingDatabase.isHospitalPao))
        {
            TaskSkipLogic.Instance.SkipGuideToBuild(nowBuild.transform);
        }
        else
        {
            if (buildingData.Type == eBuildingType.Dragon)
            {
                return;
            }

            if (isOperate)
            {
                homeBuildOperate.SetOperate(nowBuild);
            }
        }
    }

    private void MoveToBuild()
    {
        sceneCtl.isLimitRect = true;
    }

    private void NearBuild(BuildingData buildingData)
    {
        HomeBuild value;
        if (buildDic.TryGetValue(buildingData.ID, out value))
        {
            NearBuild(value);
        }
    }

    /// <summary>
    /// Zooms to a building. It saves the current camera distance for CancelNearBuild, snaps the
    /// focus point with a per-grid Z offset, then animates to a per-grid distance. Example: grid
    /// 9104 shifts the point by -0.5 in Z and zooms to 35, while a Res grid such as 9301 falls to
    /// the last else with offset -1 and distance 20.
    /// </summary>
    private void NearBuild(HomeBuild homeBuild)
    {
        lookBuildDistance = sceneCtl.CameraDistance;
        Vector3 position = homeBuild.mTransform.position;
        sceneCtl.GetIgnoreYPos(ref position);
        GridData gridData = homeBuild.gridData;
        float to = 0f;
        if (gridData.Type == eBuildingGrid.Fea)
        {
            // Built-in grids reach this switch because InitGrid types them Fea. Feature grid 9214
            // is not listed, so it uses the default.
            switch (gridData.Num)
            {
                case 9101:
                    position.z -= 3f;
                    to = 60f;
                    break;
                case 9102:
                case 9103:
                    position.z -= 3f;
                    to = 30f;
                    break;
                case 9104:
                    position.z -= 0.5f;
                    to = 35f;
                    break;
                case 9105:
                    position.z -= 4.5f;
                    to = 30f;
                    break;
                case 9201:
                case 9202:
                case 9205:
                case 9209:
                case 9211:
                    to = 26f;
                    break;
                case 9204:
                    to = 25f;
                    break;
                case 9203:
                case 9206:
                case 9207:
                    position.z -= 0.5f;
                    to = 24f;
                    break;
                case 9208:
                case 9210:
                case 9212:
                case 9213:
                    position.z -= 1f;
                    to = 23f;
                    break;
                default:
                    position.z -= 1f;
                    to = 20f;
                    break;
            }
        }
        else if (gridData.Num == 3)
        {
            // Other grids are matched by their raw number; grid 3 is the only case that shifts the
            // point toward positive Z.
            position.z += 1.5f;
            to = 23f;
        }
        else if (gridData.Num == 6)
        {
            position.z -= 1.25f;
            to = 40f;
        }
        else if (gridData.Num == 7)
        {
            position.z -= 1.25f;
            to = 30f;
        }
        else if (gridData.Num == 8)
        {
            position.z -= 1.25f;
            to = 28f;
        }
        else if (gridData.Num == 9)
        {
            position.z -= 1.25f;
            to = 30f;
        }
        else if (gridData.Num == 10)
        {
            position.z -= 1.25f;
            to = 28f;
        }
        else if (gridData.Num == 11)
        {
            position.z -= 1.25f;
            to = 28f;
        }
        else
        {
            position.z -= 1f;
            to = 20f;
        }

        sceneCtl.isLimitRect = false;
        sceneCtl.Point = position;
        sceneCtl.SetCameraPosition();
        // MoveToCallBack restores the limit once the zoom finishes.
        sceneCtl.MoveTo(to, MoveToCallBack);
    }

    private void MoveToCallBack()
    {
        sceneCtl.isLimitRect = true;
    }

    /// <summary>
    /// Makes sure the main UI is visible, then undoes any building zoom.
    /// </summary>
    private void CancelLookBuild()
    {
        if (!UIManager.Instance.IsShowView("MainUIView"))
        {
            UIManager.Instance.ShowView("MainUIView");
        }

        CancelNearBuild();
    }

    /// <summary>
    /// When lookBuildDistance is non-zero, restores the camera saved by NearBuild or MoveToGrid,
    /// centered on nowBuild if set or else on the current point. The saved distance is reset to 0
    /// so a second cancel does nothing, and nowBuild is cleared in every case.
    /// </summary>
    private void CancelNearBuild()
    {
        if (lookBuildDistance != 0f)
        {
            Vector3 v;
            if (nowBuild != null)
            {
                v = nowBuild.transform.position;
                sceneCtl.GetIgnoreYPos(ref v);
            }
            else
            {
                v = sceneCtl.Point;
            }

            sceneCtl.Point = v;
            sceneCtl.SetCameraDistance(lookBuildDistance);
            lookBuildDistance = 0f;
            // The limit is lifted while the position is set and reapplied right after.
            sceneCtl.isLimitRect = false;
            sceneCtl.SetCameraPosition();
            sceneCtl.isLimitRect = true;
        }

        nowBuild = null;
    }

    /// <summary>
    /// Starts the construction flow on a grid: it records the grid and animates the camera there,
    /// and MoveToGrid continues when the move ends.
    /// </summary>
    public void LookGrid(GridData gridData)
    {
        nowGrid = gridData;
        Vector3 position = nowGrid.transform.position;
        sceneCtl.GetIgnoreYPos(ref position);
        sceneCtl.MoveTo(position, MoveToGrid);
    }

    /// <summary>
    /// Runs when the camera reaches nowGrid. IsGuide is evaluated first and may set
    /// jumpBuildingConfig. Outside a guide, with isFinger set and castle level at most 10, only the
    /// guide finger shows and isFinger is cleared. Otherwise the camera zooms using NearBuild's
    /// feature-grid values (for example, 9204 zooms to 25 with no offset). The main UI then hides,
    /// the grid is stored in buildingDatabase.gridData, and ConstructionView opens.
    /// </summary>
    private void MoveToGrid()
    {
        if (nowGrid != null)
        {
            if (!IsGuide() && isFinger && buildingDatabase.CastleBuilding.Level <= 10)
            {
                isFinger = false;
                TaskSkipLogic.Instance.SkipGuideToGrid(nowGrid.transform);
                return;
            }

            lookBuildDistance = sceneCtl.CameraDistance;
            Vector3 position = nowGrid.transform.position;
            sceneCtl.GetIgnoreYPos(ref position);
            float to = 0f;
            switch (nowGrid.Num)
            {
                case 9201:
                case 9202:
                case 9205:
                case 9209:
                case 9211:
                    to = 26f;
                    break;
                case 9204:
                    to = 25f;
                    break;
                case 9203:
                case 9206:
                case 9207:
                    position.z -= 0.5f;
                    to = 24f;
                    break;
                case 9208:
                case 9210:
                case 9212:
                case 9213:
                    position.z -= 1f;
                    to = 23f;
                    break;
                default:
                    position.z -= 1f;
                    to = 20f;
                    break;
            }

            sceneCtl.isLimitRect = false;
            sceneCtl.Point = position;
            sceneCtl.SetCameraPosition();
            sceneCtl.MoveTo(to, MoveToCallBack);
            UIManager.Instance.HideView<MainUIView>("MainUIView");
            buildingDatabase.gridData = nowGrid;
            UIManager.Instance.ShowView("ConstructionView", jumpBuildingConfig, isClickGrid);
        }
    }

    /// <summary>
    /// Closes the construction-related views and shows the main UI. When a zoom is pending, it
    /// restores the saved distance centered on nowGrid or the current point. jumpBuildingConfig is
    /// always cleared.
    /// </summary>
    private void CancelLookGrid()
    {
        UIManager.Instance.HideView<BuildingConstructionSecView>("BuildingConstructionSecView");
        UIManager.Instance.HideView<BuildingDetailsView>("BuildingDetailsView");
        UIManager.Instance.ShowView<MainUIView>("MainUIView");
        if (lookBuildDistance != 0f)
        {
            Vector3 v;
            if (nowGrid != null)
            {
                v = nowGrid.transform.position;
                sceneCtl.GetIgnoreYPos(ref v);
            }
            else
            {
                v = sceneCtl.Point;
            }

            sceneCtl.Point = v;
            sceneCtl.SetCameraDistance(lookBuildDistance);
            lookBuildDistance = 0f;
            sceneCtl.SetCameraPosition();
        }

        jumpBuildingConfig = null;
    }

    /// <summary>
    /// Resolves a building type to an area id. With isBuild it uses the area currently occupied in
    /// the build queue; otherwise it uses the area of the highest-level building of that type. When
    /// nothing is found the id stays 0, and JumpToBuild(int) then does nothing unless buildDic has
    /// key 0.
    /// </summary>
    private void JumpToBuild(eBuildingType buildingType, bool isBuild)
    {
        int areaId = 0;
        if (isBuild)
        {
            areaId = DatabaseManager.BuildQueueDatabase.GetOccupyAreaId(buildingType);
        }
        else
        {
            BuildingData superLevelBuilding = buildingDatabase.GetSuperLevelBuilding(buildingType);
            if (superLevelBuilding != null)
            {
                areaId = superLevelBuilding.ID;
            }
        }

        JumpToBuild(areaId);
    }

    /// <summary>
    /// Does nothing for an area without a spawned building. Otherwise it cancels any current
    /// building zoom before focusing on the new one.
    /// </summary>
    private void JumpToBuild(int areaId, bool Operate = true)
    {
        HomeBuild value;
        if (buildDic.TryGetValue(areaId, out value))
        {
            CancelLookBuild();
            LookBuild(value, Operate);
        }
    }

    /// <summary>
    /// Finds the first grid, in gridDic enumeration order, whose type equals the config's land
    /// value and that is neither occupied nor locked, then opens it as if it had been tapped.
    /// jumpBuildingConfig carries the chosen config into ConstructionView, and an alert shows when
    /// no grid qualifies. GetBuildingConfig must return a config for the type, because land is read
    /// without a null check.
    /// </summary>
    private void JumpToGrid(eBuildingType buildingType, bool isFinger)
    {
        this.isFinger = isFinger;
        jumpBuildingConfig = buildingDatabase.GetBuildingConfig(buildingType);
        eBuildingGrid type = (eBuildingGrid)jumpBuildingConfig.land;
        foreach (GridData value in gridDic.Values)
        {
            if (value.Type == type && !buildingDatabase.HasBuilding(value.Num) &&
                !buildingDatabase.IsLockGrid(value.Num))
            {
                isClickGrid = true;
                CancelLookBuild();
                LookGrid(value);
                return;
            }
        }

        UIManager.AlertView(LanguageManager.Instance.GetLanguage("isHasGrid"));
    }

    /// <summary>
    /// Spawns the harvest pop-up at the building's transform; areas without a spawned building are
    /// ignored.
    /// </summary>
    private void HarvestRes(int areaId, int value, int limit, eProperty type, int donte, bool isDobule)
    {
        HomeBuild value2;
        if (buildDic.TryGetValue(areaId, out value2))
        {
            ResourceHarvestManager.Instance.CreateResourceHarvest(type, value2.mTransform, value, limit, donte,
                isDobule);
        }
    }

    /// <summary>
    /// Computes a skill harvest amount: the skill's parameter1 is converted by
    /// TimerUtil.SecondToHour, multiplied by the building config's parameter[0], and truncated to
    /// int. Example: a converted value of 2 with parameter[0] of 150 gives 300, which is passed as
    /// both amount and limit with a donte of 0.
    /// </summary>
    private void UseHarvestSkill(int areaId, eProperty type)
    {
        HomeBuild value;
        if (buildDic.TryGetValue(areaId, out value))
        {
            PlayerSkillConfig currentSkill =
                DatabaseManager.TechnologyDatabase.GetCurrentSkill(LordSkillType.HarvestCollection);
            float num = TimerUtil.SecondToHour((int)currentSkill.parameter1);
            BuildingData building = buildingDatabase.GetBuilding(areaId);
            if (building != null)
            {
                int num2 = (int)(building.config.parameter[0] * num);
                ResourceHarvestManager.Instance.CreateResourceHarvest(type, value.mTransform, num2, num2, 0);
            }
        }
    }

    /// <summary>
    /// Returns true whenever a guide is active. As a side effect, guide steps 5, 11 and 17 preload
    /// jumpBuildingConfig with the config for a specific type value, which MoveToGrid then passes
    /// to ConstructionView.
    /// </summary>
    private bool IsGuide()
    {
        if (GuideManager.instance.IsGuide)
        {
            switch (GuideManager.instance.Id)
            {
                case 5:
                    jumpBuildingConfig = buildingDatabase.GetBuildingConfig((eBuildingType)116);
                    break;
                case 11:
                    jumpBuildingConfig = buildingDatabase.GetBuildingConfig((eBuildingType)102);
                    break;
                case 17:
                    jumpBuildingConfig = buildingDatabase.GetBuildingConfig((eBuildingType)115);
                    break;
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Advances the guide when the tapped grid is the one the current step targets: step 4 with
    /// 9301, step 10 with 9201, or step 16 with 9302. These are the grids InitGrid attached to
    /// guide ids 3–4, 9–10 and 15–16.
    /// </summary>
    private void CheckGridGuide(GridData gridData)
    {
        int id = GuideManager.instance.Id;
        if ((id == 4 && gridData.Num == 9301) || (id == 10 && gridData.Num == 9201) ||
            (id == 16 && gridData.Num == 9302))
        {
            GuideManager.instance.Next();
        }
    }

    /// <summary>
    /// Advances guide step 22 only when the tapped building is on area 9201.
    /// </summary>
    private void CheckBuildingGuide(BuildingData buildingData)
    {
        int id = GuideManager.instance.Id;
        if (id == 22 && buildingData.ID == 9201)
        {
            GuideManager.instance.Next();
        }
    }

    /// <summary>
    /// 对建筑播放特效
    /// </summary>
    /// <param name="effectType"></param>
    /// <param name="areId"></param>
    private void PlayEffect(EffectType effectType, int areId, eBuildingType buildType)
    {
        // A non-zero buildType takes precedence: the first building of that type is used, and
        // areId is only the fallback. The effect is created only while MainUIView is shown and the
        // game state machine is in state 2.
        HomeBuild homeBuild = null;
        if (buildType != 0)
        {
            homeBuild = GetHomeBulid(buildType);
        }

        if (homeBuild == null)
        {
            buildDic.TryGetValue(areId, out homeBuild);
        }

        if (homeBuild != null)
        {
            Vector3 position = homeBuild.mTransform.position;
            if (UIManager.Instance.IsShowView("MainUIView") && GameMain.instance.fsm.State == 2)
            {
                ExpAndPowerManager.Instance.CreateEffect(effectType, position);
            }
        }
    }

    /// <summary>
    /// Returns the first building of the type in buildDic enumeration order, or null. When several
    /// buildings share a type, which one is returned depends on that order.
    /// </summary>
    private HomeBuild GetHomeBulid(eBuildingType buildType)
    {
        foreach (HomeBuild value in buildDic.Values)
        {
            if (value.buildingData.Type == buildType)
            {
                return value;
            }
        }

        return null;
    }

    /// <summary>
    /// Missing area ids are ignored, and the highlight goes to the grid the building stands on.
    /// </summary>
    public void SelectBuild(int id)
    {
        if (buildDic.ContainsKey(id))
        {
            buildDic[id].gridData.SelectThisGrid();
        }
    }

    public void SelectGrid(int id, bool isSelect = true)
    {
        if (gridDic.ContainsKey(id))
        {
            gridDic[id].SelectThisGrid(isSelect);
        }
    }

    /// <summary>
    /// Clears the previous highlight, then highlights the grid of each spawned building whose grid
    /// type is non-zero and records it for EndFlicker.
    /// </summary>
    public void HasBuildGridShow()
    {
        EndFlicker();
        foreach (HomeBuild value in buildDic.Values)
        {
            if (value.gridData.Type != 0)
            {
                value.gridData.ShowGo();
                showGridList.Add(value.gridData);
            }
        }
    }

    /// <summary>
    /// Clears the previous highlight, then highlights every registered grid of the given type,
    /// occupied or empty.
    /// </summary>
    public void GridShowByType(eBuildingGrid type)
    {
        EndFlicker();
        foreach (GridData value in gridDic.Values)
        {
            if (value.Type == type)
            {
                value.ShowGo();
                showGridList.Add(value);
            }
        }
    }

    /// <summary>
    /// Hides each grid that the two show methods highlighted and empties the list, so calling it
    /// again is harmless.
    /// </summary>
    public void EndFlicker()
    {
        int i = 0;
        for (int count = showGridList.Count; i < count; i++)
        {
            showGridList[i].HideGo();
        }

        showGridList.Clear();
    }

    /// <summary>
    /// Applies a finished move. When the target area has a building (buildingID &gt; 0), both are
    /// removed and re-placed, so SetBuild creates fresh HomeBuild objects on both grids. Otherwise
    /// only the target area is cleared and buildData is placed by its ID. Removing first matters,
    /// because SetBuild would otherwise reuse the existing HomeBuild.
    /// </summary>
    public void ChangePosComplete(BuildingData buildData, BuildingData targetBuildData)
    {
        if (targetBuildData.buildingID > 0)
        {
            RemoveBuild(buildData.ID);
            RemoveBuild(targetBuildData.ID);
            SetBuild(buildData);
            SetBuild(targetBuildData);
        }
        else
        {
            RemoveBuild(targetBuildData.ID);
            SetBuild(buildData);
        }
    }
}

#endregion
