/*
 * Attaches particle effects and frame-animated worker figures to one building's transform, based
 * on game state. Most Check methods follow one pattern: when a condition read from the databases
 * holds and the effect field is null, they add a particle under the building; otherwise
 * RemoveEffect releases it and nulls the field so a later call can create it again. A few methods
 * instead create their effect once, with no condition. While an upgrade timer runs,
 * SetUpdateFarmerEft shows the construction model and builds worker animations from JSON
 * parameters and path configs. ChangeFarmer, called directly or through message 7119, then shows
 * only as many workers as the farmer count allows. Dispose unregisters the messages and returns
 * every effect and animation to its manager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;

public class BuildingEffectLogic : IMessage
{
    private Transform mTransform;
    private Transform cameraTf;
    private BuildingDatabase buildingDatabase;

    /// <summary>
    /// Assigned by the owner; most checks read it without a null test, so it must be set before
    /// they run.
    /// </summary>
    public BuildingData buildingData;
    private ParticleEntity technology;
    private ParticleEntity overlook;
    private ParticleEntity resDouble;
    private ParticleEntity resCollect;
    private ParticleEntity hospitalCure;
    private ParticleEntity arsenal;
    private ParticleEntity training;
    private ParticleEntity market;
    private ParticleEntity horn;
    private SimpleAnimation resBuildingAni;
    private ParticleEntity smithy;
    private ParticleEntity wallFire;
    private ParticleEntity wish;
    private ParticleEntity dragonCamp;
    private ParticleEntity dargonBuild;

    /// <summary>
    /// Renderers whose visibility CheckEftShow switches by camera distance; every RemoveEffect call
    /// empties this list.
    /// </summary>
    private List<Renderer> renders;

    //创建工人
    Dictionary<int, PathPointConfig> pathPointDic;
    private GameObject farmerEft;
    private Transform build_GameObject;
    private ActionType action = ActionType.Atk01;
    private SimpleAnimation animation;
    private Transform animationTf;
    private CharacterController character;
    /// <summary>
    /// Parsed worker entries, each an int[3] of path id, action id and direction, rebuilt by
    /// CreateBuildLevelAni.
    /// </summary>
    List<int[]> norFarmenPoint = new List<int[]>();
    Dictionary<int, PathConfig> pathDic;

    /// <summary>
    /// Every worker animation created by CreateBuildLevelAni; each Transform name holds the entry
    /// index that ChangeFarmer parses.
    /// </summary>
    List<SimpleAnimation> animDic = new List<SimpleAnimation>();

    public BuildingEffectLogic(Transform transform)
    {
        pathDic = ConfigManager.Instance.GetConfigs<PathConfig>();
        mTransform = transform;
        // Registers for messages 1004 and 7119; Dispose removes both registrations, so RecvMsg
        // calls stop only after Dispose.
        Message.instance.Add(1004, this);
        Message.instance.Add(7119, this);
        buildingDatabase = DatabaseManager.BuildingDatabase;
        cameraTf = GameMain.MainCamera.transform;

        renders = new List<Renderer>();

        // The child named "Build" is the construction model toggled by SetUpdateFarmerEft and the
        // parent for ordinary buildings' workers; it is null if no such child exists.
        build_GameObject = transform.Find("Build");
        pathPointDic = new Dictionary<int, PathPointConfig>();
        // Maps a path point id to its local coordinates; CreateBuildLevelAni resolves each point
        // listed in a PathConfig through it.
        pathPointDic = ConfigManager.Instance.GetConfigs<PathPointConfig>();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 7119)
        {
            // Message 7119 carries the building id and then the farmer count; shorter payloads are
            // ignored, and other commands, including 1004, do nothing here.
            if (data.Length > 1)
            {
                int buildingId = (int)data[0];
                int farmer = (int)data[1];
                ChangeFarmer(buildingId, farmer);
            }
        }
    }

    /// <summary>
    /// 镜头距离可视自动关闭
    /// </summary>
    private void CheckEftShow()
    {
        float length = Vector3.Distance(mTransform.position, cameraTf.position);
        // Renderers are enabled only while the building is closer than 82 units to the camera; at
        // 90 units, every listed renderer is disabled.
        bool isShow = length < 82f;
        for (int i = 0; i < renders.Count; i++)
        {
            renders[i].enabled = isShow;
        }
    }

    //科技
    public void CheckTechnology()
    {
        // A non-null laboratoryTime keeps the technology particle alive; null releases it.
        if (buildingDatabase.laboratoryTime != null)
        {
            if (technology == null)
            {
                technology = ParticleManager.instance.Add("Prefabs/Effect", "Eft_Technology", 0f, mTransform);
                SetRender(technology);
            }
        }
        else
        {
            RemoveEffect(ref technology);
        }
    }

    //监视塔
    public void CheckOverlook()
    {
        // Follows only the military database's under-attack flag, not this building's data.
        if (DatabaseManager.MilitaryDatabase.IsUnderAttack)
        {
            if (overlook == null)
            {
                overlook = ParticleManager.instance.Add("Prefabs/Effect", "Eft_Overlook", 0f, mTransform);
                SetRender(overlook);
            }
        }
        else
        {
            RemoveEffect(ref overlook);
        }
    }

    //双倍资源生产
    public void CheckResDouble()
    {
        // Shows while resLastTime is still later than the server time, and only for a buildingID
        // above zero.
        if (buildingData.buildingID > 0 && buildingData.resLastTime > DatabaseManager.SysTime)
        {
            if (resDouble == null)
            {
                resDouble = ParticleManager.instance.Add("Prefabs/Effect", "Eft_DoubleRes", 0f, mTransform);
                SetRender(resDouble);
            }
        }
        else
        {
            RemoveEffect(ref resDouble);
        }
    }

    //收获
    public void CheckResCollect()
    {
        // Hidden while the guide runs; the particle name depends on the resource type.
        if (buildingData.buildingID > 0 && buildingData.IsHarvest && !GuideManager.instance.IsGuide)
        {
            if (resCollect == null)
            {
                string name = string.Empty;
                // GoldOre, Sawmill, Quarry and IronOre each map to their own effect name.
                if (buildingData.Type == eBuildingType.GoldOre)
                {
                    name = "Eft_GoldOre";
                }
                else if (buildingData.Type == eBuildingType.Sawmill)
                {
                    name = "Eft_Sawmill";
                }
                else if (buildingData.Type == eBuildingType.Quarry)
                {
                    name = "Eft_Quarry";
                }
                else if (buildingData.Type == eBuildingType.IronOre)
                {
                    name = "Eft_IronOre";
                }
                resCollect = ParticleManager.instance.Add("Prefabs/Effect", name, 0f, mTransform);
                SetRender(resCollect);
            }
        }
        else
        {
            RemoveEffect(ref resCollect);
        }
    }

    //资源建筑工人
    public void CheckResBuilding()
    {
        // Every type except GoldOre gets one worker animation, created once; nothing in this
        // method removes it, so it lasts until Dispose.
        if (buildingData.Type != eBuildingType.GoldOre)
        {
            if (resBuildingAni == null)
            {
                Vector3 vec3 = Vector3.zero;
                ActionType type = ActionType.Stand;
                // Sawmill plays Act01 at height 1.2, Quarry plays Act02 at 1.23 and IronOre plays
                // Act03 at 1.2; any other type plays Stand at the building origin.
                if (buildingData.Type == eBuildingType.Sawmill)
                {
                    type = ActionType.Act01;
                    vec3.y = 1.2f;
                }
                else if (buildingData.Type == eBuildingType.Quarry)
                {
                    type = ActionType.Act02;
                    vec3.y = 1.23f;
                }
                else if (buildingData.Type == eBuildingType.IronOre)
                {
                    type = ActionType.Act03;
                    vec3.y = 1.2f;
                }
                resBuildingAni = AnimationManager.instance.Create();
                Transform aniTf = resBuildingAni.ATransform;
                aniTf.parent = mTransform;
                aniTf.localPosition = vec3;
                aniTf.localRotation = Quaternion.identity;
                // Faces the scene controller's camera, while the worker figures below use
                // GameMain.MainCamera.
                resBuildingAni.CameraTransform = GameMain.instance.SceneCtl.CameraTransform;
                resBuildingAni.SpriteLayer = "Default";
                resBuildingAni.Play("ResBuilding", type);
                AnimationManager.instance.Add(resBuildingAni);
            }
        }
    }

    /// <summary>
    /// 医院治理特效
    /// </summary>
    public void CheckHospital()
    {
        // Shown while any injured units are being cured.
        if (DatabaseManager.HospitalDatabase.isHasHurtCuring())
        {
            if (hospitalCure == null)
            {
                hospitalCure = ParticleManager.instance.Add("Prefabs/Effect", "Eft_Hospital_Cure", 0f, mTransform);
                SetRender(hospitalCure);
            }
        }
        else
        {
            RemoveEffect(ref hospitalCure);
        }
    }

    public void CheckArsenal()
    {
        // This is the opposite of BuildIdlePaoLogic.CheckArrow: the effect shows while arrows are
        // full.
        if (DatabaseManager.GuardDatabase.isFullArrow)
        {
            if (arsenal == null)
            {
                arsenal = ParticleManager.instance.Add("Prefabs/Effect", "Eft_Arsenal", 0f, mTransform);
                SetRender(arsenal);
            }
        }
        else
        {
            RemoveEffect(ref arsenal);
        }
    }

    public void CheckTraining()
    {
        bool isShow = false;
        // Scans the whole list; any entry whose buildingId matches this building's buildingID
        // turns the effect on.
        for (int i = 0; i < buildingDatabase.trainingTimeList.Count; i++)
        {
            if (buildingDatabase.trainingTimeList[i].buildingId == this.buildingData.buildingID)
            {
                isShow = true;
            }
        }
        if (isShow)
        {
            if (training == null)
            {
                training = ParticleManager.instance.Add("Prefabs/Effect", "Eft_Training", 0f, mTransform);
                SetRender(training);
            }
        }
        else
        {
            RemoveEffect(ref training);
        }
    }

    public void CheckMarket()
    {
        // A non-null marketTime keeps the market effect alive.
        if (buildingDatabase.marketTime != null)
        {
            if (market == null)
            {
                market = ParticleManager.instance.Add("Prefabs/Effect", "Eft_Market", 0f, mTransform);
                SetRender(market);
            }
        }
        else
        {
            RemoveEffect(ref market);
        }
    }

    public void CheckHorn()
    {
        // The horn, smithy, dragon camp and dragon build effects have no condition: the first call
        // creates the effect, and later calls do nothing until Dispose.
        if (horn == null)
        {
            horn = ParticleManager.instance.Add("Prefabs/Effect", "Eft_Horn", 0f, mTransform);
            SetRender(horn);
        }
    }

    public void CheckSmithy()
    {
        if (smithy == null)
        {
            smithy = ParticleManager.instance.Add("Prefabs/Effect", "Eft_Smith", 0f, mTransform);
            SetRender(smithy);
        }
    }

    public void CheckDragonCamp()
    {
        if (dragonCamp == null)
        {
            dragonCamp = ParticleManager.instance.Add("Prefabs/Effect", "Eft_DragonCamp", 0f, mTransform);
            SetRender(dragonCamp);
        }
        
    }
    public void CheckWall()
    {
        // The wall fire follows BuildingDatabase.IsBurning.
        if (buildingDatabase.IsBurning())
        {
            if (wallFire == null)
            {
                wallFire = ParticleManager.instance.Add("Prefabs/Effect", "Eft_Wall", 0f, mTransform);
                SetRender(wallFire);
            }
        }
        else
        {
            RemoveEffect(ref wallFire);
        }
    }

    public void CheckWish()
    {
        // Shown while a free wish is available.
        if (DatabaseManager.BuildingDatabase.isFreeWish)
        {
            if (wish == null)
            {
                wish = ParticleManager.instance.Add("Prefabs/Effect", "Eft_Wish", 0f, mTransform);
                SetRender(wish);
            }
        }
        else
        {
            RemoveEffect(ref wish);
        }
    }

    public void CheckDargonBuild()
    {
        if (dargonBuild == null)
        {
            dargonBuild = ParticleManager.instance.Add("Prefabs/Effect", "Eft_DragonBuild", 0f, mTransform);
            SetRender(dargonBuild);
        }
    }

    private void SetRender(ParticleEntity entity)
    {
    }

    public void Dispose()
    {
        // Unregisters first, so no message reaches this object while its fields are being cleared.
        Message.instance.Remove(1004, this);
        Message.instance.Remove(7119, this);
        mTransform = null;
        // RemoveFrameAnim must run before animDic and norFarmenPoint are nulled below, because it
        // loops over and clears both lists.
        RemoveFrameAnim();

        pathDic = null;
        animDic = null;
        norFarmenPoint = null;
        mTransform = null;
        buildingDatabase = null;
        buildingData = null;
        //科技
        RemoveEffect(ref technology);
        //监视塔攻击
        RemoveEffect(ref overlook);
        //双倍
        RemoveEffect(ref resDouble);
        // Each RemoveEffect returns its particle to ParticleManager; fields that are already null
        // are skipped.
        RemoveEffect(ref resCollect);
        RemoveEffect(ref hospitalCure);
        RemoveEffect(ref arsenal);
        RemoveEffect(ref training);
        RemoveEffect(ref market);
        RemoveEffect(ref horn);
        // The resource worker is an animation, so it goes back through AnimationManager instead.
        RemoveAnimation(ref resBuildingAni);
        RemoveEffect(ref smithy);
        RemoveEffect(ref wallFire);
        RemoveEffect(ref wish);
        RemoveEffect(ref dragonCamp);
        RemoveEffect(ref dargonBuild);
    }

    private void RemoveEffect(ref ParticleEntity particle)
    {
        // The ref parameter lets this method null the caller's own field, which is what allows a
        // Check method to create the effect again later; the shared renders list is emptied on
        // every removal.
        if (particle != null)
        {
            ParticleManager.instance.Remove(particle);
            particle = null;
            renders.Clear();
        }
    }

    private void RemoveAnimation(ref SimpleAnimation animation)
    {
        // Nulls the caller's field through ref after returning the animation to AnimationManager.
        if (animation != null)
        {
            AnimationManager.instance.Remove(animation);
            animation = null;
        }
    }

    public void SetUpdateFarmerEft()
    {
        // The buildingData null check covers every ID comparison, and OtherModDic is initialised
        // below when missing. IDs 9101-9105 use separate models from
        // OtherModDic; everything else uses the "Build" child.
        if (buildingData != null && (buildingData.ID == 9101 ||
            buildingData.ID == 9102 || buildingData.ID == 9103 || buildingData.ID == 9104 || buildingData.ID == 9105))
        {
            // OtherModDic is built on first need, before the first lookup.
            if (DatabaseManager.BuildingDatabase.OtherModDic == null)
            {
                DatabaseManager.BuildingDatabase.InitOtherMod();
            }

            // A lastTime later than SysTime means the upgrade timer is still running, so the
            // separate model is shown.
            if (buildingData != null && buildingData.lastTime > DatabaseManager.SysTime)
            {
                GameObject obj;
                DatabaseManager.BuildingDatabase.OtherModDic.TryGetValue(buildingData.ID, out obj);

                obj.SetActive(true);

                // Workers are built only while animDic is empty, so repeated calls keep a single
                // set. The current farmer count from the build queue is then applied at once
                // rather than waiting for message 7119.
                if (animDic.Count <= 0)
                {
                    CreateBuildLevelAni();

                    BuildQueueData buildQueueData = DatabaseManager.BuildQueueDatabase.GetQueue(buildingData.ID);
                    if (buildQueueData != null)
                    {
                        ChangeFarmer(buildingData.ID, buildQueueData.farmer);
                    }
                }
            }
            else if (buildingData.lastTime <= DatabaseManager.SysTime)
            {
                // Once the timer has run out, the separate model is hidden; OtherModDic is built
                // first again if it is missing.
                if (DatabaseManager.BuildingDatabase.OtherModDic == null)
                {
                    DatabaseManager.BuildingDatabase.InitOtherMod();
                }
                GameObject obj;
                DatabaseManager.BuildingDatabase.OtherModDic.TryGetValue(buildingData.ID, out obj);
                obj.SetActive(false);
            }
        }
        else
        {
            // For ordinary buildings, the Build child is shown while the timer runs, and workers
            // are created in the same way.
            if (buildingData != null && build_GameObject != null && buildingData.lastTime > DatabaseManager.SysTime)
            {
                build_GameObject.gameObject.SetActive(true);
                if (animDic.Count <= 0)
                {
                    CreateBuildLevelAni();

                    BuildQueueData buildQueueData = DatabaseManager.BuildQueueDatabase.GetQueue(buildingData.ID);
                    if (buildQueueData != null)
                    {
                        ChangeFarmer(buildingData.ID, buildQueueData.farmer);
                    }
                }
            }
            else
            {
                // When the timer is over or data is missing, the Build child is hidden and all
                // workers are released, so a later upgrade builds a fresh set.
                if (build_GameObject != null)
                {
                    build_GameObject.gameObject.SetActive(false);
                }
                if (animDic.Count > 0)
                {   //移除动作
                    RemoveFrameAnim();
                }
            }
        }
    }

    /// <summary>
    /// 建筑区工人
    /// </summary>
    public void SetBuildWorkingRole()
    {
        if (buildingData != null)
        {
            //训练士兵数据
            ArmyData armyData = null;
            // Keeps the last training entry whose bid equals this building's buildingID; later
            // matches overwrite earlier ones.
            for (int j = 0; j < DatabaseManager.ArmyDatabase.trainingArmyList.Count; j++)
            {
                if (DatabaseManager.ArmyDatabase.trainingArmyList[j] != null
                    && buildingData != null && DatabaseManager.ArmyDatabase.trainingArmyList[j].bid == buildingData.buildingID)
                {
                    armyData = DatabaseManager.ArmyDatabase.trainingArmyList[j];
                }
            }
            if (armyData != null && armyData.trainEndTime >= DatabaseManager.SysTime)
            {//训练兵
            }
            else
            {
                if (DatabaseManager.SiegeDataBase.MakeTime >= DatabaseManager.SysTime)
                {
                }
            }
        }
    }

    private void CreateAni(Transform parent)
    {
        // Builds one animated figure under parent with a CharacterController (added if missing) on
        // the Army layer and plays Army201 with Atk01; the results are stored in the animation,
        // animationTf and character fields, replacing any earlier references.
        animation = AnimationManager.instance.Create();

        animation.SpriteLayer = "Default";
        animationTf = animation.ATransform;
        animation.CameraTransform = GameMain.MainCamera.transform;
        animationTf.parent = parent;
        animationTf.localScale = Vector3.one;
        animationTf.localPosition = new Vector3(3.5f, 2f, 0f);
        animationTf.localEulerAngles = new Vector3(-90f, 73f, 0);
        character = animationTf.GetComponent<CharacterController>();
        if (character == null)
        {
            character = animationTf.gameObject.AddComponent<CharacterController>();
        }
        character.center = new Vector3(0f, 0f, 0f);
        character.skinWidth = 1f;
        character.radius = 1f;
        character.height = 5f;
        character.isTrigger = false;

        character.gameObject.layer = LayerMask.NameToLayer("Army");

        action = ActionType.Atk01;
        animation.Play("Army201", action);
        AnimationManager.instance.Add(animation);
    }

    private void CreateBuildLevelAni()
    {
        string path = string.Empty;
        int buildingId = 0;
        buildingId = buildingData.ID;
        // IDs 9101-9105 read their own parameter and keep buildingId, so their workers are
        // parented under that model's BuildPeople child; every other ID reads BuildLevelFarmen and
        // sets buildingId to 0, which selects the Build child.
        switch (buildingData.ID)
        {
            case 9101:
                path = LanguageManager.Instance.GetParameter("CastleLevelFarmen");
                break;
            case 9102:
                path = LanguageManager.Instance.GetParameter("CitytowerLevelFarmen2");
                break;
            case 9103:
                path = LanguageManager.Instance.GetParameter("CitytowerLevelFarmen1");
                break;
            case 9104:
                path = LanguageManager.Instance.GetParameter("TowerLevelFarmen");
                break;
            case 9105:
                path = LanguageManager.Instance.GetParameter("WallLevelFarmen");
                break;
            default:
                path = LanguageManager.Instance.GetParameter("BuildLevelFarmen");
                buildingId = 0;
                break;
        }
        // Reset on each call, so the parsed entries always match the latest parameter.
        norFarmenPoint = new List<int[]>();
        // The parameter is a JSON object whose values are three-number arrays, and the keys are
        // ignored. MiniJSON returns integers as long, hence the double cast. For example, a value
        // [3, 5, 1] walks path 3 with action 5, mirrored.
        var dict = Json.Deserialize(path) as Dictionary<string, object>;
        if (dict != null && dict.Count > 0)
        {
            foreach (List<System.Object> list in dict.Values)
            {
                int pathPonitId = (int)((long)list[0]);
                int animId = (int)((long)list[1]);
                int wayId = (int)((long)list[2]);
                int[] gosInfo = new int[3];
                gosInfo[0] = pathPonitId;
                gosInfo[1] = animId;
                gosInfo[2] = wayId;
                norFarmenPoint.Add(gosInfo);
            }
        }

        for (int i = 0; i < norFarmenPoint.Count; i++)
        {
            int pointIndex = norFarmenPoint[i][0];
            int animId = norFarmenPoint[i][1];
            int wayId = norFarmenPoint[i][2];

            PathConfig pathConfig;
            // Entries whose path id is not in pathDic are skipped, and so are points missing from
            // pathPointDic; one animation is made for each resolved point of the path.
            if (pathDic.TryGetValue(pointIndex, out pathConfig))
            {
                List<int> poinds = pathConfig.path;

                for (int j = 0; j < poinds.Count; j++)
                {
                    PathPointConfig pointCfg;
                    if (pathPointDic.TryGetValue(poinds[j], out pointCfg))
                    {
                        Transform tran = mTransform;
                        if (buildingId.Equals(0))
                        {
                            tran = build_GameObject;
                        }
                        else
                        {
                            GameObject obj;
                            DatabaseManager.BuildingDatabase.OtherModDic.TryGetValue(buildingId, out obj);
                            tran = obj.transform.Find("BuildPeople");
                        }
                        SimpleAnimation ani = CreateFrameAnim(tran, pointCfg, pathConfig.role, animId, wayId, buildingId);
                        // All animations from entry i share the name i, so ChangeFarmer shows or
                        // hides them together by that index.
                        ani.ATransform.name = i.ToString();
                        animDic.Add(ani);
                    }
                }

            }
        }

    }

    /// <summary>
    /// 创建动画
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="pointCfg">坐标点</param>
    /// <param name="pathRole">角色id</param>
    /// <param name="animId">动作id</param>
    /// <param name="wayId">左右 0-左 1-右</param>
    /// <param name="type">建筑区id 0-普通建筑</param>
    private SimpleAnimation CreateFrameAnim(Transform parent, PathPointConfig pointCfg, string pathRole, int animId, int wayId, int type)
    {
        // This local hides the field: it is the new animation's transform, while the building
        // transform arrives as parent.
        Transform mTransform;
        Vector3 pos;
        pos.x = pointCfg.x;
        pos.y = pointCfg.y;
        pos.z = pointCfg.z;
        SimpleAnimation frameAni = AnimationManager.instance.Create();
        frameAni.SpriteLayer = "Farmen";
        mTransform = frameAni.ATransform;
        mTransform.parent = parent;
        frameAni.CameraTransform = GameMain.MainCamera.transform;
        mTransform.localPosition = pos;
        // A wayId of 1 mirrors the figure on X; any other value leaves it unmirrored.
        if (wayId.Equals(1))
        {
            mTransform.localScale = new Vector3(-1f, 1f, 1f);
        }
        else
        {
            mTransform.localScale = Vector3.one;
        }
        // Workers on the separate models use homeAnimPeopleScale, and ordinary buildings use 1.5,
        // so a mirrored ordinary worker ends at scale (-1.5, 1.5, 1.5).
        if (!type.Equals(0))
        {
            mTransform.localScale *= DatabaseManager.BuildingDatabase.homeAnimPeopleScale;
        }
        else
        {
            mTransform.localScale *= 1.5f;
        }
        // Plays the path's role with the given action as FrameType.Loop.
        frameAni.Play(pathRole, (ActionType)animId, 2, false, int.MaxValue, FrameType.Loop, true);
        AnimationManager.instance.Add(frameAni);
        return frameAni;
    }

    private void RemoveFrameAnim()
    {
        // Each animation goes back to AnimationManager before both lists are cleared; the empty
        // animDic makes SetUpdateFarmerEft rebuild the workers next time.
        for (int i = 0; i < animDic.Count; i++)
        {
            if (animDic[i] != null)
            {
                AnimationManager.instance.Remove(animDic[i]);
                animDic[i] = null;
            }
        }
        animDic.Clear();
        norFarmenPoint.Clear();
    }


    public void ChangeFarmer(int araeId, int currentFarmer)
    {
        // Only a building in the Levelup state whose ID matches the given area id reacts.
        if (buildingData != null && buildingData.State == eBuildingState.Levelup)
        {
            if (buildingData.ID == araeId)
            {
                // The minimum farmer count comes from the config this building upgrades to, and
                // current is the farmer count minus that minimum. With a minimum of 2 and 4
                // farmers, current is 2, so entries 0 to 2 show and entries 3 onward hide. With
                // fewer farmers than the minimum, current is negative and every worker hides.
                BuildingConfig cfg = DatabaseManager.BuildingDatabase.GetBuildingConfig(buildingData.config.upgradeTo);
                int current = currentFarmer - cfg.buildFarmerMin;
                for (int i = 0; i < animDic.Count; i++)
                {
                    // Depends on the numeric names set in CreateBuildLevelAni, because int.Parse
                    // throws on any name that is not a number.
                    int framenName = int.Parse(animDic[i].ATransform.name);
                    if (framenName <= current)
                    {
                        animDic[i].ATransform.gameObject.SetActive(true);
                    }
                    else
                    {
                        animDic[i].ATransform.gameObject.SetActive(false);
                    }
                }
            }
        }
    }
}
