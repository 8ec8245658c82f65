/*
 * Manages the pooled BuildingViewPao views that hang over one building, each with its own field
 * and Check method that reads game databases on every call. In most Check methods, a holding
 * condition with a null field makes CreatePao take a view from the pool and place it on the scene
 * UI layer, and SetData then fills it with this building, a BuildingPaoType, sprite names, text,
 * the anchor transform, an offset and numeric arguments. A failing condition passes the field to
 * DestroyPao. Views are created only while their field is null, so repeated checks never stack
 * them, and an existing view is not refilled. CheckrankPao has no removal path, so only Dispose
 * releases that view.
 */
using UnityEngine;

public class BuildingPaoLogic
{

    private Transform mTransform;
    /// <summary>
    /// Several Check methods and FreeCloseView dereference this, so callers must assign it before
    /// the first check; Dispose sets it back to null.
    /// </summary>
    public BuildingData buildingData;
    private string iconName = string.Empty;

    /// <summary>
    /// Cached from DatabaseManager at construction and nulled by Dispose, so the Check methods that
    /// read it must not run after Dispose.
    /// </summary>
    private BuildingDatabase buildingDatabase;
    private BuildingViewPao harvestPao;            //资源建筑采集泡泡
    private BuildingViewPao freePao;               //免费建造泡泡
    private BuildingViewPao hospitalPao;           //兵营的伤兵可招募泡泡
    private BuildingViewPao trainingPao;           //兵营的可招募兵种泡泡泡
    private BuildingViewPao laboratoryPao;         //实验室可研究技能泡泡
    private BuildingViewPao allianceHelpPao;       //联盟帮助泡泡
    private BuildingViewPao rankPao;               //排行榜界面
    private BuildingViewPao revenuePao;            //可获取收入
    private BuildingViewPao pubPao;                // 酒馆领取
    private BuildingViewPao signInPao;
    private BuildingViewPao warehouseRolePao;    //仓库泡泡
    private BuildingViewPao ticketPao;                 //转盘领取
    private BuildingViewPao dragonPao;             //巨龙祭坛完成时间
    private BuildingViewPao wishPao;               // 许愿池
    private BuildingViewPao equipPao;             // 装备泡泡

    public BuildingPaoLogic(Transform transform)
    {
        // Every view created here is anchored to this transform through SetData.
        mTransform = transform;
        buildingDatabase = DatabaseManager.BuildingDatabase;
    }

    public void Dispose()
    {
        mTransform = null;
        buildingData = null;
        buildingDatabase = null;

        // DestroyPao ignores null fields, so Dispose works whichever views currently exist.
        DestroyPao(ref harvestPao);
        DestroyPao(ref freePao);
        DestroyPao(ref hospitalPao);
        DestroyPao(ref trainingPao);
        DestroyPao(ref laboratoryPao);
        DestroyPao(ref allianceHelpPao);
        DestroyPao(ref rankPao);
        DestroyPao(ref revenuePao);
        DestroyPao(ref pubPao);
        DestroyPao(ref signInPao);
        DestroyPao(ref warehouseRolePao);
        DestroyPao(ref dragonPao);
        DestroyPao(ref wishPao);
        DestroyPao(ref ticketPao);
        DestroyPao(ref equipPao);
    }

    /// <summary>
    /// 检测资源建筑采集泡泡
    /// </summary>
    public void CheckHarvest()
    {
        // A buildingID of 0 or below keeps the harvest view away even when IsHarvest is true.
        if (this.buildingData.buildingID > 0 && this.buildingData.IsHarvest)
        {
            if (harvestPao == null)
            {
                harvestPao = CreatePao();
                // GetIcon supplies the resource icon; for any building type outside the four
                // resource types it yields an empty string.
                harvestPao.SetData(this.buildingData, BuildingPaoType.ResHarvest, "HarvestFrame", GetIcon(), string.Empty, mTransform, 1f, new Vector3(0f, 3f, 0f), 0.4f);
            }
        }
        else
        {
            DestroyPao(ref harvestPao);
        }
    }

    /// <summary>
    /// 检测装备
    /// </summary>
    public void CheckEquipPao()
    {
        // When buildingID is 0 or below, equipPao is neither created nor destroyed, so an existing
        // view keeps its state.
        if (buildingData.buildingID > 0)
        {
            EquipmentDatabase equipData = DatabaseManager.EquipmentDatabase;
            // Either condition is enough: at least one forgeable entry, or a positive level-up
            // check.
            if (equipData.EquipIsCanForge().Count > 0 || equipData.EquipIsCanLevelUp())
            {
                if (equipPao == null)
                {
                    this.equipPao = CreatePao();
                    this.equipPao.SetData(this.buildingData, BuildingPaoType.Equip, "HarvestFrame", "Spr_tieduanzao", string.Empty, mTransform, 1f, new Vector3(0f, 3f, 0f), 1f);
                }
            }
            else
            {
                DestroyPao(ref equipPao);
            }
        }
    }

    /// <summary>
    /// Maps the four resource building types to icon sprite names, and returns an empty string for
    /// every other type.
    /// </summary>
    private string GetIcon()
    {
        string iconName = string.Empty;
        switch (buildingData.Type)
        {
            case eBuildingType.GoldOre: iconName = "Icon_JinBi"; break;//资源建筑金矿
            case eBuildingType.IronOre: iconName = "Icon_JinShu"; break; //资源建筑铁矿
            case eBuildingType.Quarry: iconName = "Icon_ShiTou"; break;//资源建筑石矿
            case eBuildingType.Sawmill: iconName = "Icon_MuTou"; break; //资源建筑木矿
        }
        return iconName;

    }


    /// <summary>
    /// 检测免费建造泡泡
    /// </summary>
    public bool CheckFree()
    {
        // While the guide runs, the method skips both cases, drops freePao and returns false.
        if (GuideManager.instance.IsGuide == false)
        {
            // The building's own free state is tested before the laboratory case. The method
            // returns true whether the view was just created or already existed.
            if (this.buildingData.IsFree)
            {
                if (freePao == null)
                {
                    freePao = CreatePao();
                    freePao.SetData(this.buildingData, BuildingPaoType.BuildFree, "buildFree", string.Empty, LanguageManager.Instance.GetLanguage("FREE"), mTransform, 1f, new Vector3(0f, 3f, 0f), 1f);
                    // Runs only when the view is first created, so the related panels are closed
                    // once and not on every check.
                    FreeCloseView();
                }
                return true;
            }
            else if (this.buildingData.Type == eBuildingType.Laboratory)
            {
                // The laboratory case applies only when the building type is Laboratory and
                // TechnologyDatabase reports free research; its view sits slightly lower, at y 2.7
                // instead of 3.
                if (DatabaseManager.TechnologyDatabase.IsFree())
                {
                    if (freePao == null)
                    {
                        freePao = CreatePao();
                        freePao.SetData(this.buildingData, BuildingPaoType.LaboratoryFree, "buildFree", string.Empty, LanguageManager.Instance.GetLanguage("FREE"), mTransform, 1f, new Vector3(0f, 2.7f, 0f), 1f);
                        FreeCloseView();
                    }
                    return true;
                }
            }
        }
        // Both cases share freePao and create a view only while it is null. A view made as
        // BuildFree therefore keeps that type if the laboratory case later becomes the reason it
        // should be shown.
        DestroyPao(ref freePao);
        return false;

    }

    /// <summary>
    /// 检测兵营伤兵招募泡泡
    /// </summary>
    public void CheckHospital()
    {
        // This call runs on every check, before the isShowPao query that decides the view.
        DatabaseManager.HospitalDatabase.ShowHospitalPao();
        if (DatabaseManager.HospitalDatabase.isShowPao())
        {
            if (hospitalPao == null)
            {
                hospitalPao = CreatePao();
                hospitalPao.SetData(this.buildingData, BuildingPaoType.Hospital, "shou-qu-", "xunlianshouqu", string.Empty, mTransform, 1f, new Vector3(0f, 3f, 0f), 1f);
            }
        }
        else
        {
            DestroyPao(ref hospitalPao);
        }
    }

    /// <summary>
    /// 检测实验室的泡泡
    /// </summary>
    public void CheckLaboratory()
    {
        // The view is shown only while no research timer is stored.
        // BuildingTimeLogic.CheckLaboratory shows its countdown only when that same timer is
        // non-null, so the two never appear from the same state.
        if (buildingDatabase.isLaboratoryPao && buildingDatabase.laboratoryTime == null)
        {
            if (laboratoryPao == null)
            {
                laboratoryPao = CreatePao();
                laboratoryPao.SetData(this.buildingData, BuildingPaoType.Laboratory, "shou-qu-", "Icon_KeJi", string.Empty, mTransform, 1f, new Vector3(0f, 3f, 0f), 1f);
            }
        }
        else
        {
            DestroyPao(ref laboratoryPao);
        }
    }

    /// <summary>
    /// 检测兵营招募泡泡
    /// </summary>
    public void CheckTraining()
    {
        // The decision is per building: the view appears only while this building's buildingID is
        // in the shared list.
        if (buildingDatabase.trainingPaoList.Contains(buildingData.buildingID))
        {
            if (trainingPao == null)
            {
                trainingPao = CreatePao();
                trainingPao.SetData(this.buildingData, BuildingPaoType.Training, "shou-qu-", "xunlianshouqu", string.Empty, mTransform, 1f, new Vector3(0f, 3f, 0f), 1f);
            }
        }
        else
        {
            DestroyPao(ref trainingPao);
        }
    }

    /// <summary>
    /// 显示需要盟友帮助泡泡
    /// </summary>
    public void CheckAllianceHelp(bool state)
    {
        // Passing true, or a player with a null or empty allianceId, removes the view.
        if (state == false && !string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId))
        {
            // Build help is tested before laboratory help. As with freePao, the type chosen when
            // the view is created stays while the view exists.
            if (buildingDatabase.IsBuildHelp(buildingData))
            {
                if (allianceHelpPao == null)
                {
                    allianceHelpPao = CreatePao();
                    allianceHelpPao.SetData(this.buildingData, BuildingPaoType.AllianceHelp1, "allianceHelp", string.Empty, string.Empty, mTransform, 1f, new Vector3(0f, 3f, 0f), 1f);
                }
                return;
            }
            else if (buildingDatabase.IsLaboratoryHelp(buildingData))
            {
                if (allianceHelpPao == null)
                {
                    allianceHelpPao = CreatePao();
                    allianceHelpPao.SetData(this.buildingData, BuildingPaoType.AllianceHelp2, "allianceHelp", string.Empty, string.Empty, mTransform, 1f, new Vector3(0f, 3f, 0f), 1f);
                }
                return;
            }
        }
        DestroyPao(ref allianceHelpPao);
    }

    /// <summary>
    /// 排行榜界面
    /// </summary>
    public void CheckrankPao()
    {
        // There is no condition here; once the view is created, it stays until Dispose.
        if (rankPao == null)
        {
            rankPao = CreatePao();
            rankPao.SetData(this.buildingData, BuildingPaoType.Rank, "HarvestFrame", "Icon_XiangQing", string.Empty, mTransform, 1f, new Vector3(-0.5f, 6f, 0f), 0.75f);
        }
    }

    // 许愿池
    public void CheckWish()
    {
        // All three conditions are needed. For example, a lastTime of 30 hides the view even if
        // the wish flag is set.
        if (buildingData.lastTime <= 0 && buildingDatabase.isShowWishPao && !GuideManager.instance.IsGuide)
        {
            if (this.wishPao == null)
            {
                this.wishPao = CreatePao();
                this.wishPao.SetData(this.buildingData, BuildingPaoType.Wish, "HarvestFrame", "ico_casion", string.Empty, mTransform, 1f, new Vector3(0f, 3f, 0f), 0.75f);
            }
        }
        else
        {
            this.DestroyPao(ref this.wishPao);
        }
    }

    /// <summary>
    /// 巨龙祭坛
    /// </summary>
    public void CheckDragon()
    {
        // Remaining seconds until the stored time. For example, iGetTime 1000 with SysTime 1200
        // gives -200, which shows the view, while SysTime 900 gives 100, which hides it.
        int time = DatabaseManager.DragonCliffDatabase.iGetTime - DatabaseManager.SysTime;

        if (DatabaseManager.BuildingDatabase.isDragonPao && time <= 0)
        {
            if (dragonPao == null)
            {
                dragonPao = CreatePao();
                // Unlike the other views, this one uses a sideways offset with no height and a
                // final argument of 1.3.
                dragonPao.SetData(this.buildingData, BuildingPaoType.DragonCliff, "shou-qu-", "ico_longdan", string.Empty, mTransform, 1f, new Vector3(0.5f, 0f, 0f), 1.3f);
            }
        }
        else
        {
            DestroyPao(ref dragonPao);
        }
    }

    /// <summary>
    /// 可获取收入
    /// </summary>
    public void CheckRevenue()
    {
        if (buildingDatabase.isRevenuePao && GuideManager.instance.IsGuide == false)
        {
            if (revenuePao == null)
            {
                revenuePao = CreatePao();
                revenuePao.SetData(this.buildingData, BuildingPaoType.Revenue, "HarvestFrame", "Jd_libao", string.Empty, mTransform, 1f, new Vector3(0f, 3f, 0f), 0.75f);
            }
        }
        else
        {
            DestroyPao(ref revenuePao);
        }
    }

    /// <summary>
    /// 酒馆可领取宝箱
    /// </summary>
    public void CheckPub()
    {
        // 酒馆领取
        if (buildingDatabase.isPubReward && GuideManager.instance.IsGuide == false)
        {
            if (pubPao == null)
            {
                pubPao = CreatePao();
                pubPao.SetData(this.buildingData, BuildingPaoType.Pub, "HarvestFrame", "Icon_XiangQing", string.Empty, mTransform, 1f, new Vector3(0f, 3f, 0f), 0.75f);
            }
        }
        else
        {
            DestroyPao(ref pubPao);
        }
    }

    /// <summary>
    /// 签到奖励领取
    /// </summary>
    public void CheckSignIn()
    {
        // The view is shown while sign-in is not yet done and the guide is not running.
        if (DatabaseManager.ActivityDatabase.isSignIn == false && GuideManager.instance.IsGuide == false)
        {
            if (signInPao == null)
            {
                signInPao = CreatePao();
                signInPao.SetData(this.buildingData, BuildingPaoType.SignIn, "HarvestFrame", "ico_signin", string.Empty, mTransform, 1f, new Vector3(0f, 2.5f, 0f), 0.6f);
            }
        }
        else
        {
            DestroyPao(ref signInPao);
        }
    }

    /// <summary>
    /// 转盘领取
    /// </summary>
    public void CheckTicket()
    {
        int number = 0;
        // HasItem is tested first, so GetItem is called only for an item the player holds;
        // otherwise number stays 0.
        if (DatabaseManager.ItemDatabase.HasItem(1033520))
        {
            number = DatabaseManager.ItemDatabase.GetItem(1033520).Number;
        }

        // This requires isSignIn to be true, the opposite of CheckSignIn, so the same isSignIn
        // value never shows both views.
        if (DatabaseManager.ActivityDatabase.isSignIn == true && number > 0 && GuideManager.instance.IsGuide == false)
        {
            if (ticketPao == null)
            {
                ticketPao = CreatePao();
                ticketPao.SetData(buildingData, BuildingPaoType.SignIn, "HarvestFrame", "ico_turntable", string.Empty, mTransform, 1f, new Vector3(0f, 2.5f, 0f), 0.6f);
            }
        }
        else
        {
            DestroyPao(ref ticketPao);
        }
    }

    /// <summary>
    /// 仓库泡泡       
    /// </summary>
    public void CheckWarehouseRole()
    {
        // This reads DatabaseManager.BuildingDatabase directly instead of the cached
        // buildingDatabase field.
        if (DatabaseManager.BuildingDatabase.isWarehouseInterest)
        {
            if (warehouseRolePao == null)
            {
                warehouseRolePao = CreatePao();
                warehouseRolePao.SetData(buildingData, BuildingPaoType.WarehouseRole, "shou-qu-", "Icon_libao", string.Empty, mTransform, 0.8f, new Vector3(0, 2.2f, 0f), 0.5f);
            }
        }
        else
        {
            DestroyPao(ref warehouseRolePao);
        }
    }

    /// <summary>
    /// 免费建造成功，如果当前界面展示着建筑的产出信息和升级信息，都需要强制关闭
    /// </summary>
    private void FreeCloseView()
    {
        // Panels are closed only when the building being operated on is this one, compared by its
        // ID and not its buildingID.
        if (DatabaseManager.BuildingDatabase.operateBuildID == buildingData.ID)
        {
            UIManager.Instance.HideView("BuildingView");
            UIManager.Instance.HideView("SpeedUpTipView");
            UIManager.Instance.HideView("BuyLackPropertyView");
        }
    }

    /// <summary>
    /// 创建一个泡泡
    /// </summary>
    private BuildingViewPao CreatePao()
    {
        // The pooled object is fetched with no parent and then attached to the Scene UI layer
        // before its component is returned.
        GameObject gameObject = PoolManager.Instance.GetAtPool("View", "BuildingViewPao", null);
        UIManager.Instance.AddChild(gameObject.transform, UILayer.Scene);
        return gameObject.GetComponent<BuildingViewPao>();
    }

    /// <summary>
    /// 销毁泡泡
    /// </summary>
    private void DestroyPao(ref BuildingViewPao pao)
    {
        // Clear is called first, and the ref parameter then nulls the caller's field, so the next
        // successful Check creates a fresh view.
        if (pao != null)
        {
            pao.Clear();
            pao = null;
        }
    }
}
