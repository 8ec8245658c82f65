/*
 * Drives one building placed on a home grid tile. Create instantiates the named prefab from
 * Resources and attaches this component, and Awake builds four helper logic objects around the
 * cached transform. SetData then binds the tile and the building record, parents the model to the
 * tile and, for buildings with a grid kind, builds and fills a level plate. After that, LateUpdate
 * runs per-frame timer checks and FixedUpdate runs throttled paoLogic, effect and level-flag
 * checks, each choosing its work by building type. Both update methods do nothing until SetData
 * has supplied building data. Dispose tears everything down, including the plate, which usually
 * lives under the tile rather than under the building.
 */
using UnityEngine;


public class HomeBuild : MonoBehaviour
{
    /// <summary>
    /// Tile this building sits on. SetData stores it and uses its transform as the parent of the
    /// model and, except for a MedicalTent, of the level plate.
    /// </summary>
    public GridData gridData;


    BuildingData _buildingData;
    /// <summary>
    /// Plain accessor over _buildingData. Assigning it here does not reach the four logic helpers;
    /// only SetData hands the same record to them as well. A null value makes both update methods
    /// return at once.
    /// </summary>
    public BuildingData buildingData
    {
        get
        {
            return _buildingData;
        }
        set
        {
            _buildingData = value;
        }
    }
    /// <summary>
    /// Cached in Awake before the helpers are constructed with it.
    /// </summary>
    public Transform mTransform;
    /// <summary>
    /// Shared by all instances. Create stores the last instantiated prefab here.
    /// </summary>
    static GameObject obj = null;
    /// <summary>
    /// Taken from DatabaseManager in SetData. CheckLevelUp and CheckWarehouseRole read it, which
    /// works only because FixedUpdate returns while buildingData is still null.
    /// </summary>
    BuildingDatabase buildingDatabase;
    /// <summary>
    /// Created once by CreateLevelPlate and usually parented to the tile instead of this object, so
    /// Dispose destroys it separately.
    /// </summary>
    GameObject levelPlate;


    SpriteRenderer levelPlateRenderer;
    bool levelUpTips;

    /// <summary>
    /// renderer0 shows the single digit or the tens digit; renderer1 shows the units digit and is
    /// hidden for levels below 10.
    /// </summary>
    SpriteRenderer renderer0;
    SpriteRenderer renderer1;

    BuildingPaoLogic paoLogic;
    BuildingTimeLogic timeLogic;
    BuildingEffectLogic effectLogic;
    BuildIdlePaoLogic idlePaoLogic;
    GameObject warehouseRole;


    /// <summary>
    /// The helpers are built here so they exist before SetData assigns their building data; SetData
    /// dereferences all four.
    /// </summary>
    void Awake()
    {
        mTransform = transform;
        paoLogic = new BuildingPaoLogic(mTransform);
        timeLogic = new BuildingTimeLogic(mTransform);
        effectLogic = new BuildingEffectLogic(mTransform);
        idlePaoLogic = new BuildIdlePaoLogic(mTransform);
    }

    /// <summary>
    /// Per-frame timer checks chosen by building type. CheckBuilding runs for every building first;
    /// because of the if/else chain, at most one type branch runs after it.
    /// </summary>
    void LateUpdate()
    {
        if (buildingData == null) return;

        timeLogic.CheckBuilding();

        if (buildingData.Type == eBuildingType.Hospital)
        {
            timeLogic.CheckHospital();
        }
        else if (buildingData.Type == eBuildingType.Laboratory)
        {
            timeLogic.CheckLaboratory();
            idlePaoLogic.CheckTechnology();
        }
        else if (buildingData.Type == eBuildingType.Training || buildingData.Type == eBuildingType.Training2 || buildingData.Type == eBuildingType.Training3)
        {
            timeLogic.CheckTraining();
            idlePaoLogic.CheckTraining();
        }
        else if (buildingData.Type == eBuildingType.Wall)
        {
            idlePaoLogic.CheckRepair();
        }
        else if (buildingData.Type == eBuildingType.DragonCamp)
        {
            idlePaoLogic.CheckBattle();
        }
        else if (buildingData.Type == eBuildingType.ContinueSignIn)
        {

        }
        else if (buildingData.Type == eBuildingType.Market)
        {
            timeLogic.CheckMarket();
        }
        else if (buildingData.Type == eBuildingType.Arsenal)
        {
            idlePaoLogic.CheckArrow();
        }
        else if (buildingData.Type == eBuildingType.Pub)
        {
            idlePaoLogic.CheckPub();
        }
        else if (buildingData.Type == eBuildingType.Dragon)
        {
            timeLogic.CheckDragon();
        }
        else if (buildingData.Type == eBuildingType.SiegeSquare)
        {
            timeLogic.CheckSiegeMake();
            timeLogic.CheckSiegeUp();
        }
        else if (buildingData.Type == eBuildingType.Smithy)
        {
            timeLogic.CheckSmithy();
        }
        else if (buildingData.Type == eBuildingType.Castle)
        {
            timeLogic.CheckRevenue();
        }
    }

    void FixedUpdate()
    {
        // Throttle: work happens only on calls where the frame count is a multiple of 15. For
        // example, frame 30 passes and frames 31 to 44 return.
        if (Time.frameCount % 15 != 0) return;
        if (buildingData == null) return;

        // The farmer effect update runs for every building with data, before any type-specific
        // early return.
        effectLogic.SetUpdateFarmerEft();

        // Ship, Pub, ContinueSignIn, WarehouseRole and Dragon buildings run their own checks and
        // return before the level flag and alliance help logic.
        if (buildingData.Type == eBuildingType.Ship)
        {
            paoLogic.CheckrankPao();
            return;
        }
        if (buildingData.Type == eBuildingType.Pub)
        {
            paoLogic.CheckPub();

            return;
        }
        if (buildingData.Type == eBuildingType.ContinueSignIn)
        {

            paoLogic.CheckSignIn();
            paoLogic.CheckTicket();

            return;
        }
        if (buildingData.Type == eBuildingType.WarehouseRole)
        {
            CheckWarehouseRole();
            paoLogic.CheckWarehouseRole();

            return;
        }
        if (buildingData.Type == eBuildingType.Dragon)
        {
            paoLogic.CheckDragon();
            effectLogic.CheckDargonBuild();

            return;
        }

        // Dragon positions get no level flag and no further checks.
        if (buildingData.Type == eBuildingType.DragonPosition1) return;
        if (buildingData.Type == eBuildingType.DragonPosition2) return;
        if (buildingData.Type == eBuildingType.DragonPosition3) return;
        if (buildingData.Type == eBuildingType.DragonPosition4) return;
        if (buildingData.Type == eBuildingType.DragonPosition5) return;
        CheckLevelUp();

        // Free and alliance help checks are skipped while the guide runs. CheckFree's result is
        // passed on to CheckAllianceHelp.
        if (!GuideManager.instance.IsGuide)
        {
            bool isFree = paoLogic.CheckFree();

            paoLogic.CheckAllianceHelp(isFree);
        }

        // Resource-grid buildings are handled by grid kind before any type match, so the type
        // branches below never see them.
        if (buildingData.Grid == eBuildingGrid.Res)
        {
            paoLogic.CheckHarvest();

            effectLogic.CheckResDouble();
            effectLogic.CheckResCollect();
            effectLogic.CheckResBuilding();

            return;
        }


        if (buildingData.Type == eBuildingType.Hospital)
        {
            paoLogic.CheckHospital();
            effectLogic.CheckHospital();

            return;
        }
        if (buildingData.Type == eBuildingType.Laboratory)
        {
            effectLogic.CheckTechnology();

            return;
        }
        if (buildingData.Type == eBuildingType.Training || buildingData.Type == eBuildingType.Training2 || buildingData.Type == eBuildingType.Training3)
        {
            paoLogic.CheckTraining();
            effectLogic.CheckTraining();
            return;
        }
        if (buildingData.Type == eBuildingType.Overlook)
        {
            effectLogic.CheckOverlook();

            return;
        }
        if (buildingData.Type == eBuildingType.Arsenal)
        {
            effectLogic.CheckArsenal();

            return;
        }
        if (buildingData.Type == eBuildingType.Market)
        {
            effectLogic.CheckMarket();

            return;
        }
        if (buildingData.Type == eBuildingType.Horn)
        {
            effectLogic.CheckHorn();

            return;
        }
        if (buildingData.Type == eBuildingType.Smithy)
        {
            paoLogic.CheckEquipPao();
            effectLogic.CheckSmithy();

            return;
        }
        if (buildingData.Type == eBuildingType.Wall)
        {
            effectLogic.CheckWall();

            return;
        }
        if (buildingData.Type == eBuildingType.Wish)
        {
            effectLogic.CheckWish();
            paoLogic.CheckWish();
            return;
        }

        if (buildingData.Type == eBuildingType.DragonCamp)
        {
            effectLogic.CheckDragonCamp();

            return;
        }
        if (buildingData.Type == eBuildingType.Castle)
        {
            paoLogic.CheckRevenue();

            return;
        }
    }

    public static HomeBuild Create(string name)
    {
        // The prefab path is Prefabs/Building/ plus the given name. If Resources.Load finds no
        // asset and returns null, this line throws instead of returning a component.
        obj = (GameObject)Instantiate(Resources.Load("Prefabs/Building/" + name));
        // The new instance gets a fresh HomeBuild, which does nothing in its updates until the
        // caller calls SetData.
        return obj.AddComponent<HomeBuild>();
    }

    public void DeleteModel(GameObject go)
    {
        // DestroyImmediate removes the object at once rather than at the end of the frame.
        if( go != null)
        {
            DestroyImmediate(go);
        }
        go = null;
    }

    public void SetModel()
    {
        // This uses this building's own object, which already carries this HomeBuild.
        mTransform = transform;
    }

    /// <summary>
    /// Precondition: gridData must be non-null and Awake must already have run. The helpers and
    /// transform are set up before the plate is built, because CreateLevelPlate reads both gridData
    /// and buildingData.
    /// </summary>
    public void SetData(GridData gridData, BuildingData buildingData)
    {
        this.gridData = gridData;
        this.buildingData = buildingData;

        paoLogic.buildingData = buildingData;
        timeLogic.BuildingData = buildingData;
        effectLogic.buildingData = buildingData;
        idlePaoLogic.buildingData = buildingData;

        // The model is parented first, then its local rotation is reset and its world position is
        // snapped onto the tile.
        mTransform.parent = gridData.transform;
        mTransform.localRotation = Quaternion.identity;
        mTransform.position = gridData.transform.position;

        buildingDatabase = DatabaseManager.BuildingDatabase;

        // Buildings with grid kind NULL get no plate, which leaves the renderers null;
        // CheckLevelUp and SetMaterial check for that.
        if (buildingData.Grid != eBuildingGrid.NULL)
        {
            CreateLevelPlate();
            SetLevel();
        }


        if (buildingData.Type == eBuildingType.WarehouseRole)
        {
            // Requires a child named Object under the model. If Find returns null, this line
            // throws.
            warehouseRole = mTransform.Find("Object").gameObject;
        }
    }



    /// <summary>
    /// Clears the references, destroys the plate and disposes each helper, then destroys this
    /// building's own object last, which also removes this component.
    /// </summary>
    public void Dispose()
    {
        gridData = null;
        buildingData = null;
        levelPlateRenderer = null;
        renderer0 = null;
        renderer1 = null;
        warehouseRole = null;
        buildingDatabase = null;
        // The plate is destroyed explicitly because it is usually a child of the tile, not of this
        // object.
        if(levelPlate != null )
        {
            DestroyImmediate(levelPlate);
            levelPlate = null;
        }
        if (paoLogic != null)
        {
            paoLogic.Dispose();
            paoLogic = null;
        }

        if (timeLogic != null)
        {
            timeLogic.Dispose();
            timeLogic = null;
        }

        if (effectLogic != null)
        {
            effectLogic.Dispose();
            effectLogic = null;
        }

        if (idlePaoLogic != null)
        {
            idlePaoLogic.Dispose();
            idlePaoLogic = null;
        }
        DestroyImmediate(gameObject);
    }

    /// <summary>
    /// 创建建筑等级牌
    /// </summary>
    void CreateLevelPlate()
    {
        // Built only once; later calls keep the existing plate and its placement.
        if (levelPlate == null)
        {
            Vector3 localPosition = Vector3.zero;
            Quaternion localRotation = Quaternion.identity;
            Vector3 levelTextPosition = Vector3.zero;
            Quaternion levelTextRotation = Quaternion.identity;
            string folder = "BuildingLevelPlate";
            
            levelPlate = (GameObject)Instantiate(Resources.Load("Prefabs/Building/" + folder));

            Transform plateTransform = levelPlate.transform;
            // The plate prefab must have Qizi, LevelNum0 and LevelNum1 children that carry
            // SpriteRenderers; a missing one throws here.
            levelPlateRenderer = plateTransform.Find("Qizi").GetComponent<SpriteRenderer>();
            renderer0 = plateTransform.Find("LevelNum0").GetComponent<SpriteRenderer>();
            renderer1 = plateTransform.Find("LevelNum1").GetComponent<SpriteRenderer>();

            // Placement is picked by the first match: resource tile, Castle, three specific
            // building IDs, Overlook, then a default with identity rotation and zero height. The
            // resource test reads the tile's grid kind, not buildingData.Grid.
            if (gridData.Type == eBuildingGrid.Res)
            {
                localPosition.x = 1.5f;
                localPosition.z = 0.5f;
                localRotation = Quaternion.Euler(0, 135, 0);
                levelTextPosition.x = 0f;
                levelTextPosition.y = 0.15f;
                levelTextPosition.z = -0.66f;
            }
            else if (buildingData.Type == eBuildingType.Castle)
            {
                localPosition.x = -1.25f;
                localPosition.y = 0.25f;
                localPosition.z = 5.35f;
                localRotation = Quaternion.Euler(0, -45, 0);
                levelTextPosition.x = 0f;
                levelTextPosition.y = 0.21f;
                levelTextPosition.z = -0.65f;
            }
            else if (buildingData.ID == 9102)
            {
                localPosition.x = 0.644f;
                localPosition.y = -0.7f;
                localPosition.z = 0.886f;
                localRotation = Quaternion.Euler(0, -54, 0);
                levelTextPosition.x = -0.06f;
                levelTextPosition.y = 0.143f;
                levelTextPosition.z = -0.48f;
            }
            else if (buildingData.ID == 9103)
            {
                localPosition.x = -0.88f;
                localPosition.y = -0.66f;
                localPosition.z = 0.78f;
                localRotation = Quaternion.Euler(0, -135, 0);
                levelTextPosition.x = 0f;
                levelTextPosition.y = 0.143f;
                levelTextPosition.z = -0.54f;
            }
            else if (buildingData.ID == 9105)
            {
                localPosition.x = -0.85f;
                localPosition.y = 0.34f;
                localPosition.z = -2.51f;
                localRotation = Quaternion.Euler(0, 45, 0);
                levelTextPosition.x = -0.06f;
                levelTextPosition.y = 0f;
                levelTextPosition.z = -0.27f;
            }
            else if (buildingData.Type == eBuildingType.Overlook)
            {
                localPosition.x = -0.13f;
                localPosition.y = 1.88f;
                localPosition.z = 0.94f;
                localRotation = Quaternion.Euler(0, -75, 0);
                levelTextPosition.x = -0.06f;
                levelTextPosition.y = 0.143f;
                levelTextPosition.z = -0.58f;
            }
            else
            {
                localPosition.x = -1.6f;
                localPosition.z = 0.9f;

                levelTextPosition.x = 0f;
                levelTextPosition.y = 0.15f;
                levelTextPosition.z = -0.66f;
            }
            // A MedicalTent's plate is attached to this building's own transform, and not to the
            // grid tile.
            if (buildingData.Type == eBuildingType.MedicalTent)
            {
                plateTransform.parent = mTransform;
            }
            else
            {
                plateTransform.parent = gridData.transform;
            }
            // Local values are set after parenting, so they are relative to the chosen parent.
            plateTransform.localRotation = localRotation;
            plateTransform.localScale = Vector3.one;
            plateTransform.localPosition = localPosition;

            // The text offset moves the flag renderer inside the plate, not the plate itself.
            levelPlateRenderer.transform.localPosition = levelTextPosition;
        }
    }

    /// <summary>
    /// 设置建筑等级
    /// </summary>
    void SetLevel()
    {
        // A building under construction hides the plate and leaves the digit sprites untouched. In
        // this file SetLevel is called only from SetData.
        if (buildingData.State == eBuildingState.Construction)
        {
            levelPlate.SetActive(false);
            return;
        }
        Vector3 pos;
        pos.x = 0.2f;
        pos.y = 0.8f;
        int level = buildingData.Level;
        // Example: level 7 puts the sprite named 7 on renderer0 at z -0.1 and hides renderer1.
        // Level 15 puts 1 on renderer0 at z -0.23 and 5 on renderer1 at z 0.
        if (level < 10)
        {
            pos.z = -0.1f;
            renderer0.transform.localPosition = pos;
            renderer0.sprite = ResourceManager.instance.GetSprite("BuildingLevel", level.ToString());

            renderer1.gameObject.SetActive(false);
        }
        else
        {
            pos.z = -0.23f;
            renderer0.transform.localPosition = pos;

            pos.z = 0f;
            renderer1.transform.localPosition = pos;

            renderer1.gameObject.SetActive(true);

            // Only the first two characters are used, so each sprite name is a single digit.
            string num = level.ToString();
            renderer0.sprite = ResourceManager.instance.GetSprite("BuildingLevel", num.Substring(0, 1));
            renderer1.sprite = ResourceManager.instance.GetSprite("BuildingLevel", num.Substring(1, 1));
        }
        levelPlate.SetActive(true);
    }

    /// <summary>
    /// 检查建筑等级红点
    /// </summary>
    void CheckLevelUp()
    {
        // The flag is green only when the building is idle, the database reports that a level-up
        // is possible and no guide is running. Any other state shows red.
        if (buildingData.State == eBuildingState.Idle && buildingDatabase.IsLevelUp(buildingData) && !GuideManager.instance.IsGuide)
        {
            if (levelPlateRenderer != null)
            {
                levelPlateRenderer.sprite = ResourceManager.instance.GetSprite("BuildingLevel", "FlagGreen");
            }
        }
        else
        {
            if (levelPlateRenderer != null)
            {
                levelPlateRenderer.sprite = ResourceManager.instance.GetSprite("BuildingLevel", "FlagRed");
            }
        }
    }

    /// <summary>
    /// Loads a material from Prefabs/Material/ by id onto the flag renderer. Resources.Load gives
    /// null if no such asset exists.
    /// </summary>
    void SetMaterial(string id)
    {
        if (levelPlateRenderer != null)
        {
            levelPlateRenderer.material = Resources.Load<Material>("Prefabs/Material/" + id);
        }
    }

    /// <summary>
    /// 仓库角色
    /// </summary>
    void CheckWarehouseRole()
    {
        // warehouseRole is looked up only for WarehouseRole buildings, so other buildings skip
        // this. On each throttled tick, its visibility follows the database's isWarehouseInterest
        // flag.
        if (warehouseRole != null)
        {
            warehouseRole.SetActive(buildingDatabase.isWarehouseInterest);
        }
    }
}
