/*
 * Shows a clickable bubble floating over a building in the scene UI. SetData fills the background,
 * icon and label, sizes the hit box and subscribes to messages. After that the bubble follows its
 * target transform and pulses in size. Its scale is the scene scale times a small triangle-wave
 * pulse, recomputed every other frame and on message 1004, which also reprojects the position. A
 * click is debounced and then routed by bubble type to the matching database call, client request
 * or view. Clear undoes the subscriptions and guide registrations and returns the object to the
 * pool, so SetData must run again before reuse.
 */
using UnityEngine;

public class BuildingViewPao : MonoBehaviour, IMessage
{
    private Transform mTransform;
    private GameObject backObj;
    private Transform backTf;
    private UISprite backSp;
    private UISprite iconSp;
    private UILabel label;
    private Transform target;

    /// <summary>
    /// Set by SetData and nulled by Clear. SetData and the click handler read its ID, so it must be
    /// non-null while the bubble is in use.
    /// </summary>
    public BuildingData buildingData;

    private BuildingPaoType paoType;
    private Vector3 offset;

    /// <summary>
    /// Real time of the last accepted click. It starts at 0, so a click in the first half second
    /// after startup is also ignored.
    /// </summary>
    private float lastHitTime;

    /// <summary>
    /// Half the pulse's total swing: GetAnimScale returns values from 1 - scaleT up to 1.
    /// </summary>
    private const float scaleT = 0.1f;

    void Awake()
    {
        mTransform = transform;
        backTf = mTransform.Find("Background");       
        _collider = backTf.GetComponent<BoxCollider>();
        backObj = backTf.gameObject;
        backSp = backTf.GetComponent<UISprite>();
        iconSp = mTransform.Find("Icon").GetComponent<UISprite>();
        label = mTransform.Find("Label").GetComponent<UILabel>();

        UIEventListener.Get(backObj).onClick = OnClick;
    }

    private BoxCollider _collider = null;
    public void RecvMsg(int cmd, params object[] data)
    {
        // Messages arrive only between SetData, which subscribes, and Clear, which unsubscribes.
        switch (cmd)
        {
            // Reapplies the scale, and the position only when a target is set, since SetPosition
            // reads target.position.
            case 1004:
                SetScale();
                if (target != null)
                {                    
                    SetPosition();
                }
                break;

            case 9032:
                // Hides the bubble only when the first argument is UISTATE.Destroy. Other states
                // leave it as it is.
                if ((UISTATE)data[0] == UISTATE.Destroy)
                {
                    gameObject.SetActive(false);
                }
                break;
            case 9033:
                // Shows the bubble if MainUIView is visible or if any argument was passed;
                // otherwise hides it.
                gameObject.SetActive(UIManager.Instance.IsShowView("MainUIView") || data.Length > 0);
                break;
        }
    }

    /// <summary>
    /// Awake must already have run. target must be non-null because SetPosition is called near the
    /// end without a check, and buildingData must be non-null for the ID test.
    /// </summary>
    public void SetData(BuildingData buildingData, BuildingPaoType paoType, string background, string icon, 
        string text, Transform target, float bgScale, Vector3 offset, float iconScale = 1f)
    {
        this.buildingData = buildingData;
        this.paoType = paoType;
        this.target = target;
        this.offset = offset;

        backSp.spriteName = background;
        // Pixel-perfect sizing sets the sprite's width and height to the image. Those values size
        // the collider further down.
        backSp.MakePixelPerfect();

        // Only x and y are replaced by bgScale; z keeps the prefab value.
        Vector3 localScale = backTf.localScale;
        localScale.x = bgScale;
        localScale.y = bgScale;
        backTf.localScale = localScale;

        if (string.IsNullOrEmpty(icon))
        {
            iconSp.gameObject.SetActive(false);
        }
        else
        {
            // Equip icons come from the NAlliance atlas and are moved to the centre. Other types
            // use NIcon and keep their prefab offset.
            if (paoType == BuildingPaoType.Equip)
            {
                iconSp.atlas = ResourceManager.instance.GetAtlas("NAlliance", "NAlliance");
                iconSp.transform.localPosition = Vector3.zero;
            }
            else
            {
                iconSp.atlas = ResourceManager.instance.GetAtlas("NIcon", "NIcon");
            }  
            iconSp.spriteName = icon;
            iconSp.MakePixelPerfect();
            iconSp.gameObject.SetActive(true);

            // Activity bubbles ignore the iconScale argument and use 0.7.
            if(paoType == BuildingPaoType.Activity)
            {
                iconScale = 0.7f;
            }
            iconSp.transform.localScale = Vector3.one * iconScale;            
        }

        if (string.IsNullOrEmpty(text))
        {
            label.gameObject.SetActive(false);
        }
        else
        {
            label.text = text;
            label.gameObject.SetActive(true);
        }
        // Subscribes on every SetData call. Clear is the matching unsubscribe.
        Message.instance.Add(1004, this);
        Message.instance.Add(9032, this);
        Message.instance.Add(9033, this);
        SetScale();
        SetPosition();

        // Building ID 9301 registers its background with guide key 48.
        if(buildingData.ID == 9301)
        {
            GuideManager.instance.Add(48, backObj);
        }

        // DragonCliff gets a fixed 200 by 300 hit box, with z set to 0 by the Vector2 conversion,
        // and guide key 204. Every other type matches the hit box to the background sprite size
        // set above.
        if (paoType == BuildingPaoType.DragonCliff)
        {
            backObj.GetComponent<BoxCollider>().size = new Vector2(200, 300);
            GuideManager.instance.Add(204, backObj);
        }
        else
        {
            _collider.size = new Vector3(backSp.width, backSp.height, 0);
        }

        // Activity bubbles take no clicks. Other types re-enable the collider, because a pooled
        // object keeps whatever state it had before.
        if(paoType == BuildingPaoType.Activity)
        {
            backObj.GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            backObj.GetComponent<BoxCollider>().enabled = true;
        }
    }

    void Update()
    {
        // Runs on even frame counts only, so the pulse is refreshed every other frame. Position is
        // not updated here, only on message 1004.
        if ((Time.frameCount & 1) == 0)
        {
            SetScale();
        }
    }

    /// <summary>
    /// 清除
    /// </summary>
    public void Clear()
    {
        GuideManager.instance.Remove(48);
        GuideManager.instance.Remove(204);
        Message.instance.Remove(1004, this);
        Message.instance.Remove(9032, this);
        Message.instance.Remove(9033, this);

        UIManager.Instance.RemoveChild(mTransform);
        target = null;
        buildingData = null;
        PoolManager.Instance.AddToPool("BuildingViewPao", gameObject);
    }

    /// <summary>
    /// 设置位置
    /// </summary>
    private void SetPosition()
    {
        mTransform.position = GameUtils.World2UIPosition(target.position + offset);
    }

    /// <summary>
    /// 设置缩放
    /// </summary>
    private void SetScale()
    {
        if(GameMain.instance.SceneCtl == null)
        {
            return;
        }
        float scale = GameMain.instance.SceneCtl.GetScale();
        scale *= GetAnimScale();
        mTransform.localScale = Vector3.one * scale;
    }

    private float GetAnimScale()
    {
        float t = Time.time;
        int it = (int)t;
        t = (t - it) * scaleT * 2;
        if (t > scaleT)
        {
            t = 0.2f - t;
        }
        return t + 1 - scaleT;
    }

    /// <summary>
    /// 点击气泡
    /// </summary>
    /// <param name="obj"></param>
    private void OnClick(GameObject obj)
    {
        // Uses realtimeSinceStartup, so the half-second debounce is not affected by
        // Time.timeScale.
        if ((Time.realtimeSinceStartup - lastHitTime) < 0.5f)
        {
            return;
        }
        lastHitTime = Time.realtimeSinceStartup;
        TaskSkipLogic.Instance.IsGuide = false;

        BuildingDatabase bd = DatabaseManager.BuildingDatabase;
        switch (paoType)
        {
            case BuildingPaoType.ResHarvest:
                // Sends the harvest request only when the building reports it can be harvested.
                if (buildingData.IsHarvest)
                {
                    DatabaseManager.BuildingDatabase.ReqsHarvest(buildingData);
                }                
                break;

            case BuildingPaoType.Hospital:
                // Prefers the building database's hospital callback and falls back to the hospital
                // database's own callback.
                if (bd.hospitalCallBack != null)
                {
                    bd.hospitalCallBack();
                }
                else
                {
                    DatabaseManager.HospitalDatabase.callback();
                }
                break;

            case BuildingPaoType.Laboratory:
				// Clears the laboratory bubble flag, then sends message 2010 with the building ID.
				bd.isLaboratoryPao = false;
                Message.instance.Send(2010, buildingData.ID);
                break;

            case BuildingPaoType.Training:
                if (bd.trainingCallBack != null)
                {
                    bd.trainingCallBack(buildingData.buildingID);
                }
                break;

            case BuildingPaoType.AllianceHelp1:
                Client.Instance.ClientSender.RequestSendAllianceHelp(buildingData.ID, 1);
                break;

            case BuildingPaoType.AllianceHelp2://科技，龙技能，城墙塔
                // Maps the current tech type to help type 2, 3 or 4. Any other type leaves 0, and
                // no help request is sent.
                int helpType = 0;
                if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Technology)
                {
                    helpType = 2;
                }
                else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Skill)
                {
                    helpType = 3;
                }
                else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.WallTech)
                {
                    helpType = 4;
                }
                if (helpType == 2 || helpType == 3 || helpType == 4)
                {
                    Client.Instance.ClientSender.RequestSendAllianceHelp(DatabaseManager.TechnologyDatabase.curUpgradeType, helpType);
                }
                break;

            case BuildingPaoType.BuildFree:
                DatabaseManager.BuildingDatabase.ReqsBuildFree(buildingData);
                break;

            case BuildingPaoType.LaboratoryFree:
                // Uses the same tech type to choose one of three speed-up requests. If none
                // matches, nothing is sent.
                if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Technology)
                {
                    Client.Instance.ClientSender.TechnologyAccUpgrade(1, null);
                }
                else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Skill)
                {
                    Client.Instance.ClientSender.RequestPlayerSkillUpgradeAcceleration(1, null);
                }
                else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.WallTech)
                {
                    Client.Instance.ClientSender.UserBuildTechUpgradeSpeedReq(1, null);
                }
                break;
            case BuildingPaoType.Revenue:
                CheckRevenue();
                break;
            case BuildingPaoType.Pub:
                DatabaseManager.BuildingDatabase.IsOpenPub();
                break;
            case BuildingPaoType.SignIn:
                // Opens the sign-in view when the player has not signed in; otherwise it requests
                // slots info.
                if(!DatabaseManager.ActivityDatabase.isSignIn)
				{
                    DatabaseManager.ActivityDatabase.OpenContinueSignInView();
				}
                else
				{
                    Client.Instance.ClientSender.SlotsInfo();
				}
                break;
            case BuildingPaoType.WarehouseRole:
                DatabaseManager.AllianceBuildDatabase.OpenWarehouseInterestView();
                break;
            case BuildingPaoType.DragonCliff:
                DatabaseManager.BuildingDatabase.isDragonPao = false;
                Client.Instance.ClientSender.UserGetEggReq();
                break;
            case BuildingPaoType.Activity:
                // Acts only when the player's mflag is 0. It opens the name-change view, sends the
                // FROM_RANKBOARD notification and shows the guide tip.
                if(DatabaseManager.PlayerDatabase.Player.mflag == 0)
                {
                    UIManager.Instance.ShowView<ThaneChangeNameView>("ThaneChangeNameView");
                    UIManager.Instance.SendNotification("FROM_RANKBOARD");
                    UIManager.GuideView(LanguageManager.Instance.GetLanguage("ALLIANCE_RANK_TIP2"), true);
                }
                break;
            case BuildingPaoType.Wish:
                DatabaseManager.ActivityDatabase.isShowWish = true;
                Client.Instance.ClientSender.WishPollFreshRequest();
                break;
            case BuildingPaoType.Rank:
                Message.instance.Send(9015);
                break;
            case BuildingPaoType.Equip:
                UIManager.Instance.ShowView("EquipShopView", 1);
                break;
        }
    }

    private void CheckRevenue()
    {
        if(DatabaseManager.ActivityDatabase.endTime - DatabaseManager.SysTime <= 0)
        {
            Client.Instance.ClientSender.SendDrawTax();
        }
        else
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("RevenueTip1"), 260);
        }
    }
}
