/*
 * Shows a popup of action buttons over a tapped world-map cell, a marching army or a black door,
 * with a name and coordinate header, and hands the chosen operation back to the caller. Start
 * finds each action button under Frame once, hides it, localizes its label and stores it in
 * buttonDic by eMapOperate. Enable reads the payload array and dispatches on MapOperateType to a
 * Set* method. That method fills the header, hides all buttons, places the requested ones in a
 * fixed slot pattern and anchors the popup through FollowPosition. Dormancy undoes the guide,
 * timer, message and follow registrations made while open.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 地图操作界面
/// </summary>
[UIAttribute(Layer = UILayer.Pupop)]
public class MapOperateView : View, IMessage
{

    /// <summary>
    /// The same Frame transform that Start also looks up as frameTr; the delayed timer in Enable
    /// writes its localScale.
    /// </summary>
    private Transform mFrameTf;
    /// <summary>
    /// FollowPosition on the prefab root. It stays disabled until SetPosition gives it a target or
    /// world point, and Dormancy clears its target and disables it again.
    /// </summary>
    private FollowPosition followPos;

    /// <summary>
    /// Three header blocks: targetObj shows an army's destination, positionObj a name with
    /// coordinates, and resourceObj a resource icon with its live amount. Each Set* method turns
    /// one of them on and hides the others it handles.
    /// </summary>
    private GameObject targetObj;
    private UILabel targetLab;
    private GameObject positionObj;
    private UILabel positionLab;
    private GameObject resourceObj;
    private UISprite resourceIcon;
    private UILabel resourceLab;
    private UILabel resourcePosLab;

    private GameObject Btn_Collection;         //收藏按钮
    private GameObject Btn_NotCollection;      //取消收藏按钮
    private GameObject Btn_ThrowPos;           //抛坐标按钮

    /// <summary>
    /// Maps each operation to its button. Every entry is added once in Start, so registering the
    /// same operation twice makes Dictionary.Add throw there. OnClickBtn searches it in reverse to
    /// learn which operation a clicked object stands for.
    /// </summary>
    private Dictionary<eMapOperate, GameObject> buttonDic;
    /// <summary>
    /// A copy of buttonDic's values taken at the end of Start, so RemoveButton can hide every
    /// action button with a plain loop.
    /// </summary>
    private List<GameObject> buttonList;
    /// <summary>
    /// Single-argument callback stored by the Map, Army, MoveCity and BlackLandLimit branches; it
    /// receives only the clicked operation.
    /// </summary>
    private System.Action<eMapOperate> mAction;
    /// <summary>
    /// Four-argument callback stored by the BlackDoor branch; it receives the operation, clickObj,
    /// posX and posY. Enable clears both callbacks before a branch sets one, and OnClickBtn prefers
    /// mAction when both are set.
    /// </summary>
    private System.Action<eMapOperate, GameObject, int, int> mActionMuliParam;
    /// <summary>
    /// Local slot positions used when the button count is odd; slot i receives list[i]. With three
    /// buttons, only the first three entries are used.
    /// </summary>
    private Vector2[] position5 = { new Vector2(10, 94), new Vector2(-116, -50), new Vector2(133, -50), new Vector2(-84, 42), new Vector2(111, 42) };
    /// <summary>
    /// Slots for an even count, capped at four buttons. With two buttons, they land at (-116,-22)
    /// and (133,-22). The last entry is a Vector3 and converts implicitly to Vector2.
    /// </summary>
    private Vector2[] position4 = { new Vector2(-116, -22), new Vector2(133, -22), new Vector2(-54, 94), new Vector3(80, 94) };
    /// <summary>
    /// Grid coordinates of the current cell. They are -1 when the payload carries none (Army,
    /// BlackDoor), which keeps the favorite buttons hidden; the values reach the click callback
    /// unchanged.
    /// </summary>
    private int posX;
    private int posY;
    /// <summary>
    /// Handle returned by TweenLogic.AddTween in Start; SetBtnsTween passes it to PlayTween on each
    /// opening.
    /// </summary>
    private int tweenCode = 0;
    /// <summary>
    /// Id of the repeating resource-amount timer, or -1 when none is registered. SetData adds a
    /// timer only while the id is -1, and Dormancy removes the timer and resets the id.
    /// </summary>
    private int timeId = -1;
    /// <summary>
    /// The black door's GameObject, handed to mActionMuliParam on click; it is null for every other
    /// payload.
    /// </summary>
    private GameObject clickObj = null;
    /// <summary>
    /// Payload type of the current opening, read later by SetThrowPosBtn and SetBtnsTween.
    /// </summary>
    private MapOperateType eType;
    /// <summary>
    /// Each button block below repeats the same four steps: bind OnClickBtn, hide, register in
    /// buttonDic, set the label text. Every child path must exist, because Transform.Find returns
    /// null for a missing child and the .gameObject access then throws.
    /// </summary>
    protected override void Start()
    {
        mFrameTf = mUIPrefab.transform.Find("Frame");
        buttonDic = new Dictionary<eMapOperate, GameObject>();
        followPos = mUIPrefab.GetComponent<FollowPosition>();
        // Kept off so the popup follows nothing until SetPosition configures a target or point.
        followPos.enabled = false;
        Transform frameTr = mUIPrefab.transform.Find("Frame");
        targetObj = frameTr.Find("Target").gameObject;
        targetLab = frameTr.Find("Target/Label").GetComponent<UILabel>();
        positionObj = frameTr.Find("Position").gameObject;
        positionLab = frameTr.Find("Position/Label").GetComponent<UILabel>();
        resourceObj = frameTr.Find("Resource").gameObject;
        resourceIcon = frameTr.Find("Resource/ResIcon").GetComponent<UISprite>();
        resourceLab = frameTr.Find("Resource/ResLab").GetComponent<UILabel>();
        resourcePosLab = frameTr.Find("Resource/PosLab").GetComponent<UILabel>();
        // Registers the frame with TweenLogic once; the returned code is the only link
        // SetBtnsTween has to that tween.
        tweenCode = TweenLogic.Instance.AddTween(frameTr);
        GameObject obj = frameTr.Find("Btn_LordDetails").gameObject;

        // All action buttons share OnClickBtn. The operation is recovered from buttonDic by object
        // identity, not from the handler.
        UIEventListener.Get(obj).onClick = OnClickBtn;
        obj.SetActive(false);
        buttonDic.Add(eMapOperate.MapMemberDetails, obj);
        UILabel lab = frameTr.Find("Btn_LordDetails/Label").GetComponent<UILabel>();
        // LordDetails, BlackDoorDetails and CollectDetails all use the DEAILS text key, so they
        // show the same label.
        lab.text = LanguageManager.Instance.GetLanguage("DEAILS");


        obj = frameTr.Find("Btn_BlackDoorDetails").gameObject;
        UIEventListener.Get(obj).onClick = OnClickBtn;
        obj.SetActive(false);
        buttonDic.Add(eMapOperate.BlackDoorDetails, obj);
        lab = frameTr.Find("Btn_BlackDoorDetails/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("DEAILS");

        obj = frameTr.Find("Btn_Explain").gameObject;
        UIEventListener.Get(obj).onClick = OnClickBtn;
        obj.SetActive(false);
        buttonDic.Add(eMapOperate.Explain, obj);
        lab = frameTr.Find("Btn_Explain/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("MapOperateExplain");

        obj = frameTr.Find("Btn_ArmyDetails").gameObject;
        UIEventListener.Get(obj).onClick = OnClickBtn;
        obj.SetActive(false);
        buttonDic.Add(eMapOperate.ArmyDetails, obj);
        lab = frameTr.Find("Btn_ArmyDetails/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("MapOperateDetails");

        obj = frameTr.Find("Btn_Recall").gameObject;
        UIEventListener.Get(obj).onClick = OnClickBtn;
        obj.SetActive(false);
        buttonDic.Add(eMapOperate.Recall, obj);
        lab = frameTr.Find("Btn_Recall/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("MapOperateRecall");

        obj = frameTr.Find("Btn_Investigation").gameObject;
        UIEventListener.Get(obj).onClick = OnClickBtn;
        obj.SetActive(false);
        buttonDic.Add(eMapOperate.Investigation, obj);
        lab = frameTr.Find("Btn_Investigation/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("Spy");

        // SetButtonShow may grey this icon during cross-server viewing, and SetGuide can attach
        // guide step 43 to this button.
        obj = frameTr.Find("Btn_Attack").gameObject;
        UIEventListener.Get(obj).onClick = OnClickBtn;
        obj.SetActive(false);
        buttonDic.Add(eMapOperate.Attack, obj);
        lab = frameTr.Find("Btn_Attack/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("MapOperateAttack");

        obj = frameTr.Find("Btn_Acc").gameObject;
        UIEventListener.Get(obj).onClick = OnClickBtn;
        obj.SetActive(false);
        buttonDic.Add(eMapOperate.Acceleration, obj);
        lab = frameTr.Find("Btn_Acc/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("SPEEDUP");

        // This button is also handed to TaskSkipLogic for resource cells, and it receives guide
        // step 43 when the resource uid is 0.
        obj = frameTr.Find("Btn_Collect").gameObject;
        UIEventListener.Get(obj).onClick = OnClickBtn;
        obj.SetActive(false);
        buttonDic.Add(eMapOperate.Collect, obj);
        lab = frameTr.Find("Btn_Collect/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("MapOperateCollect");

        obj = frameTr.Find("Btn_CollectDetails").gameObject;
        UIEventListener.Get(obj).onClick = OnClickBtn;
        obj.SetActive(false);
        buttonDic.Add(eMapOperate.CollectDetails, obj);
        lab = frameTr.Find("Btn_CollectDetails/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("DEAILS");

        obj = frameTr.Find("Btn_Capture").gameObject;
        UIEventListener.Get(obj).onClick = OnClickBtn;
        obj.SetActive(false);
        buttonDic.Add(eMapOperate.Capture, obj);
        lab = frameTr.Find("Btn_Capture/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("MapOperateCapture");

        obj = frameTr.Find("Btn_CollectBack").gameObject;
        UIEventListener.Get(obj).onClick = OnClickBtn;
        obj.SetActive(false);
        buttonDic.Add(eMapOperate.CollectBack, obj);
        lab = frameTr.Find("Btn_CollectBack/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("MapBattleQueueCollectBack");

        obj = frameTr.Find("Btn_ArmyHelp").gameObject;
        UIEventListener.Get(obj).onClick = OnClickBtn;
        obj.SetActive(false);
        buttonDic.Add(eMapOperate.ArmyHelp, obj);
        lab = frameTr.Find("Btn_ArmyHelp/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("ArmyHelp");

        obj = frameTr.Find("Btn_ArmyHelpDetails").gameObject;
        UIEventListener.Get(obj).onClick = OnClickBtn;
        obj.SetActive(false);
        buttonDic.Add(eMapOperate.ArmyHelpDetails, obj);
        lab = frameTr.Find("Btn_ArmyHelpDetails/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("ArmyHelpDetails");

        obj = frameTr.Find("Btn_DeclareWar").gameObject;
        UIEventListener.Get(obj).onClick = OnClickBtn;
        obj.SetActive(false);
        buttonDic.Add(eMapOperate.DeclareWar, obj);
        lab = frameTr.Find("Btn_DeclareWar/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("DeclareWar");

        obj = frameTr.Find("Btn_MoveCity").gameObject;
        UIEventListener.Get(obj).onClick = OnClickBtn;
        obj.SetActive(false);
        buttonDic.Add(eMapOperate.MoveCity, obj);
        lab = frameTr.Find("Btn_MoveCity/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("MapMoveCity");

        obj = frameTr.Find("Btn_Defend").gameObject;
        UIEventListener.Get(obj).onClick = OnClickBtn;
        obj.SetActive(false);
        buttonDic.Add(eMapOperate.Defend, obj);
        lab = frameTr.Find("Btn_Defend/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("ProtectTower");

        // SetAllianceBuildShow rewrites this label and icon on openings whose list includes the
        // operation, so the text set here is only the starting value.
        obj = frameTr.Find("Btn_BuildDispatch").gameObject;
        UIEventListener.Get(obj).onClick = OnClickBtn;
        obj.SetActive(false);
        buttonDic.Add(eMapOperate.BuildDispatch, obj);
        lab = frameTr.Find("Btn_BuildDispatch/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("BUILDLABEL");

        obj = frameTr.Find("Btn_BuildLevelUp").gameObject;
        UIEventListener.Get(obj).onClick = OnClickBtn;
        obj.SetActive(false);
        buttonDic.Add(eMapOperate.BuildLevelUp, obj);
        lab = frameTr.Find("Btn_BuildLevelUp/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("LEVEL_UP");

        obj = frameTr.Find("Btn_BuildDetails").gameObject;
        UIEventListener.Get(obj).onClick = OnClickBtn;
        obj.SetActive(false);
        buttonDic.Add(eMapOperate.BuildDetails, obj);
        lab = frameTr.Find("Btn_BuildDetails/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("BuildDetails");

        obj = frameTr.Find("Btn_BuildFuction").gameObject;
        UIEventListener.Get(obj).onClick = OnClickBtn;
        obj.SetActive(false);
        buttonDic.Add(eMapOperate.BuildFuction, obj);
        lab = frameTr.Find("Btn_BuildFuction/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("BuildFuction");

        obj = frameTr.Find("Btn_MarketDetails").gameObject;
        UIEventListener.Get(obj).onClick = OnClickBtn;
        obj.SetActive(false);
        buttonDic.Add(eMapOperate.MarketDetails, obj);
        lab = frameTr.Find("Btn_MarketDetails/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("MarketDetails");
        // SetMoveCity swaps this icon's atlas together with the MoveCity icon.
        obj = frameTr.Find("Btn_CrossMoveCity").gameObject;
        UIEventListener.Get(obj).onClick = OnClickBtn;
        obj.SetActive(false);
        buttonDic.Add(eMapOperate.CrossMoveCity, obj);
        lab = frameTr.Find("Btn_CrossMoveCity/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("CrossMoveCity");

        obj = frameTr.Find("Btn_WareHouseExtract").gameObject;
        UIEventListener.Get(obj).onClick = OnClickBtn;
        obj.SetActive(false);
        buttonDic.Add(eMapOperate.WareHouseExtract, obj);
        lab = frameTr.Find("Btn_WareHouseExtract/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("Extract");

        obj = frameTr.Find("Btn_WareHouseStore").gameObject;
        UIEventListener.Get(obj).onClick = OnClickBtn;
        obj.SetActive(false);
        buttonDic.Add(eMapOperate.WareHouseStore, obj);
        lab = frameTr.Find("Btn_WareHouseStore/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("Store");

        // Shares the MapOperateExplain text key with the Explain button above.
        obj = frameTr.Find("Btn_WareHouseExplain").gameObject;
        UIEventListener.Get(obj).onClick = OnClickBtn;
        obj.SetActive(false);
        buttonDic.Add(eMapOperate.WareHouseExplain, obj);
        lab = frameTr.Find("Btn_WareHouseExplain/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("MapOperateExplain");

        obj = frameTr.Find("Btn_CofCDetails").gameObject;
        UIEventListener.Get(obj).onClick = OnClickBtn;
        obj.SetActive(false);
        buttonDic.Add(eMapOperate.CofCDetails, obj);
        lab = frameTr.Find("Btn_CofCDetails/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("CofCDetails");

        obj = frameTr.Find("Btn_BlackLandDetails").gameObject;
        UIEventListener.Get(obj).onClick = OnClickBtn;
        obj.SetActive(false);
        buttonDic.Add(eMapOperate.BlackLandDetails, obj);
        lab = frameTr.Find("Btn_BlackLandDetails/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("MapBlackLandDetails");
        
        obj = frameTr.Find("Btn_ResourceTransport").gameObject;
        UIEventListener.Get(obj).onClick = OnClickBtn;
        obj.SetActive(false);
        buttonDic.Add(eMapOperate.ResourceTransport, obj);
        lab = frameTr.Find("Btn_ResourceTransport/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("ResourceTransport");

        // The favorite buttons stay outside buttonDic, so RemoveButton never touches them. Only
        // SetCollectionBtn and SetBtnCollectionState decide whether they are visible.
        Btn_Collection = frameTr.Find("Btn_Collection").gameObject;
        Btn_Collection.SetActive(false);
        UIEventListener.Get(Btn_Collection).onClick = OnclickCollection;

        Btn_NotCollection = frameTr.Find("Btn_NotCollection").gameObject;
        Btn_NotCollection.SetActive(false);
        UIEventListener.Get(Btn_NotCollection).onClick = OnclickNotCollection;

        // Also kept outside buttonDic; SetThrowPosBtn alone decides whether it is visible.
        Btn_ThrowPos = frameTr.Find("BtnThrowPos").gameObject;
        Btn_ThrowPos.SetActive(false);
        UIEventListener.Get(Btn_ThrowPos).onClick = onClickThrowPos;

        // AddNewCommonBtn(eMapOperate.TransferDoor) below looks up this same child and assigns
        // onClick again. The handler left on it is therefore OnClickBtn, and the button also ends
        // up in buttonDic.
        obj = frameTr.Find("Btn_TransferDoor").gameObject;
        obj.SetActive(false);
        UIEventListener.Get(obj).onClick = onClickThrowPos;

        // Buttons added here follow one naming rule for child path and text key. For DeploySiege,
        // the child is Btn_DeploySiege, the label is Btn_DeploySiege/Label, and the key is
        // "Btn_DeploySiege".
        AddNewCommonBtn(eMapOperate.TransferDoor);
        AddNewCommonBtn(eMapOperate.DeploySiege);
        AddNewCommonBtn(eMapOperate.SiegeAttackCastle);
        AddNewCommonBtn(eMapOperate.SiegeGoBack);
        AddNewCommonBtn(eMapOperate.SiegeStopAttack);
        AddNewCommonBtn(eMapOperate.SiegeSupplement);
        AddNewCommonBtn(eMapOperate.PickResource);
        AddNewCommonBtn(eMapOperate.PickResourceInfo);
        AddNewCommonBtn(eMapOperate.GetCastlePos);
        AddNewCommonBtn(eMapOperate.WarehouseTake);
        AddNewCommonBtn(eMapOperate.WarehouseStore);
        // Must come after every Add above, since it copies only the values present at this point.
        buttonList = new List<GameObject>(buttonDic.Values);
    }

    /// <summary>
    /// 添加按钮
    /// </summary>
    /// <param name="mapOperate"></param>
    private void AddNewCommonBtn(eMapOperate mapOperate)
    {
        // The enum member's name becomes both the child name and the language key. Renaming a
        // member therefore needs a matching prefab child and text entry.
        string btnName = "Btn_" + mapOperate.ToString();
        Transform frameTr = mUIPrefab.transform.Find("Frame");
        GameObject obj = frameTr.Find(btnName).gameObject;
        UIEventListener.Get(obj).onClick = OnClickBtn;
        obj.SetActive(false);
        // Throws if the operation is already registered, just like the explicit blocks in Start.
        buttonDic.Add(mapOperate, obj);
        UILabel lab = frameTr.Find(btnName + "/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage(btnName);
    }

    /// <summary>
    /// data[0] is the MapOperateType, and the remaining slots depend on it. Map expects [Map,
    /// MapData, Vector3, List&lt;eMapOperate&gt;, Action&lt;eMapOperate&gt;]. Army expects [Army,
    /// MapArmy, list, action]. MoveCity and BlackLandLimit expect [type, x, y, list, action];
    /// Position expects [Position, x, y]; BlackDoor expects [BlackDoor, Transform, list,
    /// four-argument action]. A slot of the wrong type throws InvalidCastException.
    /// </summary>
    protected override void Enable(params object[] data)
    {
        // The popup is hidden while its header, buttons and anchor are rebuilt, and it is switched
        // back on near the end of this method.
        mUIPrefab.SetActive(false);
        // Both subscriptions route to RecvMsg and are matched by the Remove calls in Dormancy.
        Message.instance.Add(1004, this);
        Message.instance.Add(8030, this);
        // Cleared so that a callback from the previous opening cannot receive clicks; only the
        // branch taken below stores a new one.
        mAction = null;
        mActionMuliParam = null;

        clickObj = null;
        // -1 means "no cell". Army and BlackDoor leave these values, which makes SetCollectionBtn
        // hide both favorite buttons.
        posX = -1;
        posY = -1;
        MapOperateType operateType = (MapOperateType)data[0];
        List<eMapOperate> list = null;
        eType = operateType;
        if (operateType == MapOperateType.Map)
        {
            list = (List<eMapOperate>)data[3];
            SetData((MapData)data[1], (Vector3)data[2], list, (System.Action<eMapOperate>)data[4]);
            MapData mapData = (MapData)data[1];
            posX = mapData.posX;
            posY = mapData.posY;
        }
        else if (operateType == MapOperateType.Army)
        {
            list = (List<eMapOperate>)data[2];
            SetArmy((MapArmy)data[1], list, (System.Action<eMapOperate>)data[3]);
        }
        else if (operateType == MapOperateType.BlackLandLimit)
        {
            posX = (int)data[1];
            posY = (int)data[2];
            list = (List<eMapOperate>)data[3];
            SetBlackLandLimit(posX, posY, list, (System.Action<eMapOperate>)data[4]);
        }
        else if (operateType == MapOperateType.MoveCity)
        {
            posX = (int)data[1];
            posY = (int)data[2];
            list = (List<eMapOperate>)data[3];
            SetMoveCity(posX, posY, list, (System.Action<eMapOperate>)data[4]);
        }
        else if (operateType == MapOperateType.Position)
        {
            // Position shows coordinates only. list stays null, so no action button is shown and
            // SetBtnsTween skips the per-button replay.
            posX = (int)data[1];
            posY = (int)data[2];
            SetMapPos(posX, posY);
        }
        else if (operateType == MapOperateType.BlackDoor)
        {
            // Stored so OnClickBtn can pass the door's object to the four-argument callback.
            clickObj = ((Transform)data[1]).gameObject;
            list = (List<eMapOperate>)data[2];
            SetBlackDoor((Transform)data[1], list, (System.Action<eMapOperate, GameObject, int, int>)data[3]);
        }
        // These run after the branch so they see the eType, posX and posY that the branch just
        // set.
        SetThrowPosBtn();
        SetCollectionBtn(posX, posY);
        // MoveCity openings skip the frame tween and the button scale replay. data[1] goes through
        // as object, and only a MapData in that slot can trigger the resource guide path.
        if (operateType != MapOperateType.MoveCity)
        {
            SetBtnsTween(data[1], list);
        }

        mUIPrefab.SetActive(true);
        // After the popup is shown, a timer callback registered with 0.3f and 3 sets the frame
        // scale to 0.99 and redraws the popup layer.
        TimerManager.instance.Add((value1) =>
        {
            mFrameTf.localScale = new Vector2(0.99f, 0.99f);
            UIManager.Instance.ReDraw(UILayer.Pupop);
        }, 0.3f, 3);
    }

    #region 抛坐标按钮
    /// <summary>
    /// The button is visible only when the game state machine's State is 3 and the popup is not for
    /// an army; every other combination hides it.
    /// </summary>
    void SetThrowPosBtn()
    {
        if (GameMain.instance.fsm.State == 3)
        {
            if (eType == MapOperateType.Army)
            {
                Btn_ThrowPos.SetActive(false);
            }
            else
            {
                Btn_ThrowPos.SetActive(true);
            }
        }
        else
        {
            Btn_ThrowPos.SetActive(false);
        }
    }
    #endregion

    #region 收藏按钮
    /// <summary>
    /// Chooses between the add and the remove favorite button. Both stay hidden for negative
    /// coordinates, during cross-server viewing, and on Obstacle or DragonNest cells; otherwise
    /// CheckCollectionFolder picks one. For example, posX = -1 makes isCollection false, so neither
    /// button shows whatever isFavorite returns.
    /// </summary>
    void SetCollectionBtn(int posX, int posY)
    {
        // This lookup also runs for -1 coordinates; a null result only means the cell is not
        // treated as an obstacle.
        MapData baseData = DatabaseManager.MapDatabase.GetMapData(posX, posY);
        bool isObstacle = baseData != null && (baseData.type == eMapType.Obstacle || baseData.type == eMapType.DragonNest);

        bool isCollection = posX >= 0 && posY >= 0 && !DatabaseManager.WorldMapDatabase.isCrossServer && !isObstacle;
        bool isFavorite = DatabaseManager.PlayerDatabase.CheckCollectionFolder(posX, posY);
        Btn_NotCollection.SetActive(isCollection && isFavorite);
        Btn_Collection.SetActive(isCollection && !isFavorite);
    }
    #endregion

    /// <summary>
    /// 设置按钮的动画
    /// </summary>
    /// <param name="data"></param>
    /// <param name="list"></param>
    void SetBtnsTween(object data, List<eMapOperate> list)
    {
        // Picks the callback for the frame tween, plays the tween, then replays the TweenScale on
        // each listed button. BlackDoor openings hook tutorial steps. Map openings on a Resource
        // cell hook the resource guide and register the Collect button for task skipping. In every
        // other case, the callback stays null.
        TweenLogic.TweenCallback callback = null;
        if (eType == MapOperateType.BlackDoor)
        {
            callback = (delay) =>
            {
                // Guide types 501, 511 and 521 map to steps 503, 513 and 523 on the Investigation
                // button, followed by Next. Nothing happens for any other guide type, or when that
                // button is missing.
                if (GuideManager.instance.GType == 501)
                {
                    GameObject target;
                    if (buttonDic.TryGetValue(eMapOperate.Investigation, out target))
                    {
                        GuideManager.instance.Add(503, target);
                        GuideManager.instance.Next();
                    }
                }
                else if (GuideManager.instance.GType == 511)
                {
                    GameObject target;
                    if (buttonDic.TryGetValue(eMapOperate.Investigation, out target))
                    {
                        GuideManager.instance.Add(513, target);
                        GuideManager.instance.Next();
                    }
                }
                else if (GuideManager.instance.GType == 521)
                {
                    GameObject target;
                    if (GuideManager.instance.GType == 521
                        && buttonDic.TryGetValue(eMapOperate.Investigation, out target))
                    {
                        GuideManager.instance.Add(523, target);
                        GuideManager.instance.Next();
                    }
                }
            };
        }
        else
        {
            // Army, Position and BlackLandLimit put a non-MapData in data[1], so the as-cast
            // yields null and no callback is set.
            MapData mapData = data as MapData;
            if (mapData != null && mapData.type == eMapType.Resource)
            {
                callback = (delay) =>
                {
                    SetGuide(mapData);
                };

                // Runs at once rather than after the tween; Dormancy later removes this skip
                // button and closes the finger.
                AddTaskSkipBtn();
                TaskSkipLogic.Instance.OpenMapOperateView(mapData);
            }
        }
        TweenLogic.Instance.PlayTween(tweenCode, callback);
        // Only buttons named in list get their scale tween replayed; operations missing from
        // buttonDic are skipped.
        if (list != null && list.Count > 0)
        {
            GameObject item;
            TweenScale scale;
            for (int i = 0; i < list.Count; i++)
            {
                if (buttonDic.TryGetValue(list[i], out item))
                {
                    scale = item.GetComponent<TweenScale>();
                    if (scale != null)
                    {
                        scale.RePlay();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Gives the Collect button to TaskSkipLogic under MapColloct, if it is registered; Dormancy's
    /// RemoveSkipBtn reverses this.
    /// </summary>
    void AddTaskSkipBtn()
    {
        GameObject item;
        if (buttonDic.TryGetValue(eMapOperate.Collect, out item))
        {
            TaskSkipLogic.Instance.AddSkipBtn(eTaskSkipBtn.MapColloct, item.transform);
        }
    }

    /// <summary>
    /// Reverses what an opening can register: guide steps 43, 503, 513 and 523 from SetGuide and
    /// SetBtnsTween, the task-skip button, the resource timer, both message subscriptions and the
    /// follow target. Resetting timeId lets the next SetData start a timer with the new cell's
    /// speed.
    /// </summary>
    protected override void Dormancy()
    {
        GuideManager.instance.Remove(43);
        GuideManager.instance.Remove(503);
        GuideManager.instance.Remove(513);
        GuideManager.instance.Remove(523);

        TaskSkipLogic.Instance.RemoveSkipBtn(eTaskSkipBtn.MapColloct);
        TaskSkipLogic.Instance.CloseFinger(false);

        TimerManager.instance.Remove(timeId);
        timeId = -1;
        Message.instance.Remove(1004, this);
        Message.instance.Remove(8030, this);
        DatabaseManager.MapDatabase.SetOperatePos(-1, -1);
        RemoveButton();
        followPos.target = null;
        followPos.enabled = false;
        UIManager.Instance.RemoveLinkContentByName("MapOperateView");
    }

    /// <summary>
    /// Command 1004 reapplies the scene scale to the popup. Command 8030 carries a bool in data[0]
    /// that chooses which favorite button shows. Other commands are ignored.
    /// </summary>
    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 1004)
        {
            SetScale();
        }
        else if (cmd == 8030)
        {
            SetBtnCollectionState((bool)data[0]);
        }
    }

    /// <summary>
    /// 战斗部队信息
    /// </summary>
    /// <param name="army"></param>
    /// <param name="list"></param>
    private void SetArmy(MapArmy army, List<eMapOperate> list, System.Action<eMapOperate> action)
    {
        // Only this method stores the army's callback; its header shows the gatherer's nickname, a
        // market or attack text, and the destination.
        mAction = action;
        BattleData battleData = army.battleData;
        if (battleData != null)
        {
            int targetPosX;
            int targetPosY;
            battleData.GetTargetPos(out targetPosX, out targetPosY);
            // The text key is chosen by eventType: Market_Go uses MapOperateMarket, and every
            // other event uses MapOperateAttack. For a target at (12,34), the last line reads "To
            // X:12 Y:34".
            targetLab.text = string.Format("{0}\n" + LanguageManager.Instance.GetLanguage(battleData.eventType == BattleEvent.Market_Go ? "MapOperateMarket" : "MapOperateAttack") + "\nTo X:{1} Y:{2}", battleData.gather.nickname, targetPosX, targetPosY);
            targetObj.SetActive(true);
        }
        positionObj.SetActive(false);
        resourceObj.SetActive(false);
        RemoveButton();
        // Same slot layout as SetButton but without the ReDraw. A list of 3 is odd, so it uses
        // position5 slots 0 to 2. A list of 6 is even, so it uses position4 and is clamped to 4,
        // leaving list[4] and list[5] hidden.
        int count = list.Count;
        Vector2[] positions;
        if (count % 2 != 0)
        {
            positions = position5;
        }
        else
        {
            positions = position4;
            count = (count < positions.Length ? count : positions.Length);
        }
        GameObject item;
        for (int i = 0; i < count; i++)
        {
            if (buttonDic.TryGetValue(list[i], out item))
            {
                item.transform.localPosition = positions[i];
                item.SetActive(true);
            }
        }
        // Passing the army's transform as target lets FollowPosition keep the popup on the moving
        // army.
        SetPosition(army.mTransform, army.mTransform.position);
        SelectArmySound(battleData.eventType);
    }

    /// <summary>
    /// Sorts battle events into four sound ids: resource, alliance-collect and warehouse trips; spy
    /// trips; market trips; and everything else through the default case.
    /// </summary>
    void SelectArmySound(BattleEvent eventType)
    {
        int musicId = 0;
        switch (eventType)
        {
            case BattleEvent.Resource_Go:
            case BattleEvent.Resource_Collect:
            case BattleEvent.Resource_Back:
            case BattleEvent.Alliance_Collect_Start:
            case BattleEvent.Alliance_Collect_Back:
            case BattleEvent.Alliance_Collecting:
            case BattleEvent.AllianceWarehouse_Go:
            case BattleEvent.AllianceWarehouse_Back:
                musicId = 73;
                break;
            case BattleEvent.Spy_Player_Go:
            case BattleEvent.Spy_Player_Back:
            case BattleEvent.Spy_Resource_Go:
            case BattleEvent.Spy_Resource_Back:
            case BattleEvent.Spy_Alliance_Go:
            case BattleEvent.Spy_Alliance_Back:
                musicId = 72;
                break;
            case BattleEvent.Market_Go:
                musicId = 74;
                break;
            default:
                musicId = 71;
                break;
        }
        SoundManager.instance.Play(musicId);
    }

    #region 抛坐标按钮

    /// <summary>
    /// Builds a chat text from the cell's display name plus a "(#server X:x Y:y)" suffix. It then
    /// hides this view, opens ChatView and sends message 2304 with the text.
    /// </summary>
    void onClickThrowPos(GameObject obj)
    {
        MapData baseData = DatabaseManager.MapDatabase.GetMapData(posX, posY);

        string obName = string.Empty;
        // During cross-server viewing, the server id is the one being viewed; otherwise it is the
        // player's own.
        int mServerId = DatabaseManager.WorldMapDatabase.isCrossServer ? DatabaseManager.WorldMapDatabase.currentCheckServerId : DatabaseManager.WorldMapDatabase.myServerId;
        // Keeps the last four decimal digits: 10007 % 10000 = 7, so cell (100,200) gets the suffix
        // "(#7 X:100 Y:200)".
        int serverId = mServerId % 10000;
        string ps = "(#" + serverId + " X:" + posX + " Y:" + posY + ")";
        // A cell type without a branch below leaves obName empty, so only the coordinate suffix is
        // sent.
        if (baseData != null)
        {
            if (baseData.type == eMapType.User)
            {
                // A player in a guild gets the guild name in brackets before the nickname, as
                // "[gname]nickname".
                if (!string.IsNullOrEmpty(baseData.mapUser.gname))
                {
                    obName = "[" + baseData.mapUser.gname + "]" + baseData.mapUser.nickname;
                }
                else
                {
                    obName = baseData.mapUser.nickname;
                }
            }
            else if (baseData.type == eMapType.Monster)
            {
                obName = baseData.mapMonster.Name;
            }
            else if (baseData.type == eMapType.Resource)
            {
                obName = baseData.mapRes.resName;
            }
            else if (baseData.type == eMapType.Alliance)
            {
                obName = baseData.mapAlliance.allianceName;
            }
            else if (baseData.type == eMapType.Obstacle)
            {
                obName = LanguageManager.Instance.GetLanguage("ObstacleMap");
            }
            else if (baseData.type == eMapType.DragonNest)
            {
                obName = LanguageManager.Instance.GetLanguage("DragonNest");
            }
            else if (baseData.type == eMapType.CenterCity)
            {
                obName = LanguageManager.Instance.GetLanguage("KingdomCity");
            }
            else if (baseData.type == eMapType.CenterCityTower)
            {
                obName = LanguageManager.Instance.GetLanguage("WhiteTower");
            }
            else if (baseData.type == eMapType.SiegeWeapon)
            {
                obName = LanguageManager.Instance.GetLanguage("BattleSiegeScTitle");
            }
            else if (baseData.type == eMapType.PickResource)
            {
                obName = LanguageManager.Instance.GetLanguage("ResourcePage");
            }
            else if (baseData.type == eMapType.TransferDoor)
            {
                obName = LanguageManager.Instance.GetLanguage("TransferDoor");
            }
        }
        else
        {
            // A position with no MapData is labelled with the EmptyGround text.
            obName = LanguageManager.Instance.GetLanguage("EmptyGround");
        }
        obName += ps;
        UIManager.Instance.HideView("MapOperateView");
        UIManager.Instance.ShowView("ChatView");
        Message.instance.Send(2304, obName);
    }
    #endregion

    /// <summary>
    /// 设置地图数据
    /// </summary>
    /// <param name="mapData"></param>
    /// <param name="position"></param>
    /// <param name="list"></param>
    private void SetData(MapData mapData, Vector3 position, List<eMapOperate> list, System.Action<eMapOperate> action)
    {
        // Each eMapType branch fills the header; a type without a branch leaves positionObj and
        // resourceObj as they were. The method then hides the army header, resets and lays out the
        // buttons, anchors at a fixed world point, and styles the buttons by state.
        posX = mapData.posX;
        posY = mapData.posY;
        mAction = action;
        if (mapData.type == eMapType.User)
        {
            // The player's own castle, matched by uid, shows the MapMyCastle text instead of a
            // nickname.
            string nickName = mapData.mapUser.uid == DatabaseManager.PlayerDatabase.Player.uid ? LanguageManager.Instance.GetLanguage("MapMyCastle") : mapData.mapUser.nickname;
            positionLab.text = string.Format("{0}\nX:{1} Y:{2}", nickName, mapData.posX, mapData.posY);
            positionObj.SetActive(true);
            resourceObj.SetActive(false);
        }
        else if (mapData.type == eMapType.Resource)
        {
            resourceIcon.spriteName = DatabaseManager.MapDatabase.GetResIcon(mapData.mapRes.type);

            if (timeId == -1)
            {
                // The timer fires once per unit collected. With collectSpeed 2 and addSpeed 0.5,
                // SetResource runs every 1 / 2.5 = 0.4 s. A timer is added only while timeId is
                // -1, so a second resource cell opened before Dormancy keeps the first interval.
                timeId = TimerManager.instance.Add(SetResource, 1f / (mapData.mapRes.collectSpeed + mapData.mapRes.addSpeed), int.MaxValue, true);
            }
            resourcePosLab.text = "X:" + mapData.posX + " Y:" + mapData.posY;
            resourceObj.SetActive(true);
            positionObj.SetActive(false);
        }
        else if (mapData.type == eMapType.Alliance)
        {
            // An alliance building's header uses its config name as the language key.
            positionLab.text = string.Format("{0}\nX:{1} Y:{2}", LanguageManager.Instance.GetLanguage(mapData.mapAlliance.config.name.ToString()), mapData.posX, mapData.posY);
            positionObj.SetActive(true);
            resourceObj.SetActive(false);
        }
        else if (mapData.type == eMapType.DragonNest)
        {
            positionLab.text = string.Format("{0}\nX:{1} Y:{2}", LanguageManager.Instance.GetLanguage("DragonNest"), mapData.posX, mapData.posY);
            positionObj.SetActive(true);
            resourceObj.SetActive(false);
        }
        else if (mapData.type == eMapType.SiegeWeapon)
        {
            positionLab.text = string.Format("{0}\nX:{1} Y:{2}", LanguageManager.Instance.GetLanguage("BattleSiegeScTitle"), mapData.posX, mapData.posY);
            positionObj.SetActive(true);
            resourceObj.SetActive(false);
        }
        else if (mapData.type == eMapType.PickResource)
        {
            positionLab.text = string.Format("{0}\nX:{1} Y:{2}", LanguageManager.Instance.GetLanguage("ResourcePage"), mapData.posX, mapData.posY);
            positionObj.SetActive(true);
            resourceObj.SetActive(false);
        }
        else if (mapData.type == eMapType.TransferDoor)
        {
            positionLab.text = string.Format("{0}\nX:{1} Y:{2}", LanguageManager.Instance.GetLanguage("TransferDoor"), mapData.posX, mapData.posY);
            positionObj.SetActive(true);
            resourceObj.SetActive(false);
        }

        targetObj.SetActive(false);
        RemoveButton();
        SetButton(list);
        // A null target anchors the popup to a fixed world point instead of following a transform.
        SetPosition(null, position);
        // Runs after SetButton, so the buttons it restyles are already placed and visible.
        SetButtonShow(mapData, list);
    }

    /// <summary>
    /// 迁城点击
    /// </summary>
    /// <param name="posX"></param>
    /// <param name="posY"></param>
    /// <param name="list"></param>
    void SetMoveCity(int posX, int posY, List<eMapOperate> list, System.Action<eMapOperate> action)
    {
        // During cross-server viewing without item 1030005, both move-city icons get the grey
        // atlas; otherwise they get the normal one. The swap happens on each call, so a grey icon
        // from an earlier opening is restored.
        if (DatabaseManager.WorldMapDatabase.isCrossServer && !DatabaseManager.ItemDatabase.HasItem(1030005))
        {
            Transform frameTr = mUIPrefab.transform.Find("Frame");
            frameTr.Find("Btn_MoveCity/Icon").GetComponent<UISprite>().atlas = ResourceManager.instance.GetAtlas("NIcon", "NIconGrey");
            frameTr.Find("Btn_CrossMoveCity/Icon").GetComponent<UISprite>().atlas = ResourceManager.instance.GetAtlas("NIcon", "NIconGrey");
        }
        else
        {
            Transform frameTr = mUIPrefab.transform.Find("Frame");
            frameTr.Find("Btn_MoveCity/Icon").GetComponent<UISprite>().atlas = ResourceManager.instance.GetAtlas("NIcon", "NIcon");
            frameTr.Find("Btn_CrossMoveCity/Icon").GetComponent<UISprite>().atlas = ResourceManager.instance.GetAtlas("NIcon", "NIcon");
        }
        this.posX = posX;
        this.posY = posY;
        mAction = action;
        positionLab.text = "X:" + posX + " Y:" + posY;
        positionObj.SetActive(true);
        resourceObj.SetActive(false);
        targetObj.SetActive(false);
        RemoveButton();
        SetButton(list);

        Vector3 position = Vector3.zero;
        position.y = 0;
        // GridToWorld fills only x and z, so the anchor sits on the y = 0 map plane.
        HexUtils.GridToWorld(posX, posY, out position.x, out position.z);

        SetPosition(null, position);
        SetButtonShow(null, list);

    }

    /// <summary>
    /// Same as SetMoveCity without the icon atlas swap and without SetButtonShow styling.
    /// </summary>
    void SetBlackLandLimit(int posX, int posY, List<eMapOperate> list, System.Action<eMapOperate> action)
    {
        this.posX = posX;
        this.posY = posY;
        mAction = action;
        positionLab.text = "X:" + posX + " Y:" + posY;
        positionObj.SetActive(true);
        resourceObj.SetActive(false);
        targetObj.SetActive(false);
        RemoveButton();
        SetButton(list);

        Vector3 position = Vector3.zero;
        position.y = 0;
        HexUtils.GridToWorld(posX, posY, out position.x, out position.z);
        SetPosition(null, position);
    }

    /// <summary>
    /// The popup follows the door's transform with the offset below; Vector3.one is the point used
    /// for the first screen conversion and stored in followPos.position. posX and posY stay at -1.
    /// </summary>
    void SetBlackDoor(Transform targetTR, List<eMapOperate> list, System.Action<eMapOperate, GameObject, int, int> action)
    {
        mActionMuliParam = action;
        positionLab.text = LanguageManager.Instance.GetLanguage("BlackDoor");
        positionObj.SetActive(true);
        resourceObj.SetActive(false);
        targetObj.SetActive(false);
        RemoveButton();
        SetButton(list);

        Vector3 position = Vector3.one;
        // The offset (-0.5, 1, 0) is handed to FollowPosition along with the target.
        SetPosition(targetTR, position, new Vector3(-0.5f, 1, 0));
    }

    /// <summary>
    /// 设置地图坐标信息
    /// </summary>
    /// <param name="posX"></param>
    /// <param name="posY"></param>
    void SetMapPos(int posX, int posY)
    {
        // Shows coordinates only. No SetButton call is made, so every action button stays hidden,
        // and mAction stays null from Enable.
        this.posX = posX;
        this.posY = posY;
        positionLab.text = "X:" + posX + " Y:" + posY;
        positionObj.SetActive(true);
        resourceObj.SetActive(false);
        targetObj.SetActive(false);
        RemoveButton();

        Vector3 position = Vector3.zero;
        position.y = 0;
        HexUtils.GridToWorld(posX, posY, out position.x, out position.z);
        SetPosition(null, position);
    }

    /// <summary>
    /// 设置按钮
    /// </summary>
    /// <param name="list"></param>
    private void SetButton(List<eMapOperate> list)
    {
        // Slot i receives list[i]. An operation missing from buttonDic leaves its slot empty, so
        // [Attack, X, Collect] with X unregistered fills slots 0 and 2. An even count above four
        // is cut to the first four.
        int count = list.Count;
        Vector2[] positions;
        if (count % 2 != 0)
        {
            positions = position5;
        }
        else
        {
            positions = position4;
            count = (count < positions.Length ? count : positions.Length);
        }
        GameObject item;
        for (int i = 0; i < count; i++)
        {
            if (buttonDic.TryGetValue(list[i], out item))
            {
                item.transform.localPosition = positions[i];
                item.SetActive(true);
            }
        }
        // Redraws the popup layer once the visible button set has changed.
        UIManager.Instance.ReDraw(UILayer.Pupop);
    }

    /// <summary>
    /// Runs from the frame tween's callback. It acts only on the resource cell that GuideManager
    /// names for the guide; an unowned resource (uid 0) points step 43 at Collect, and any other at
    /// Attack.
    /// </summary>
    private void SetGuide(MapData mapData)
    {
        if (GuideManager.instance.IsGuideMapRes(mapData.posX, mapData.posY))
        {
            GameObject item;
            if (buttonDic.TryGetValue(mapData.mapRes.uid == 0 ? eMapOperate.Collect : eMapOperate.Attack, out item))
            {
                GuideManager.instance.Add(43, item);
            }
        }
    }

    /// <summary>
    /// Timer callback that re-reads the cell at posX and posY on each tick, so the label tracks the
    /// current amount. If the cell is no longer a Resource, the last shown value stays.
    /// </summary>
    private void SetResource(int value)
    {
        MapData mapData = DatabaseManager.MapDatabase.GetMapData(posX, posY, false);
        if (mapData != null && mapData.type == eMapType.Resource)
        {
            resourceLab.text = MathUtil.SetDiamondNum(mapData.mapRes.Current).ToString();
        }
    }

    /// <summary>
    /// Overload with no offset, used by every caller except SetBlackDoor.
    /// </summary>
    private void SetPosition(Transform target, Vector3 position)
    {
        SetPosition(target, position, Vector3.zero);
    }

    private void SetPosition(Transform target, Vector3 position, Vector3 offset)
    {
        // World point, then main-camera screen point, then UI-camera world point places the popup
        // over the map object for this frame.
        Vector3 screenPos = GameMain.MainCamera.WorldToScreenPoint(position);
        screenPos = UIManager.UICamera.ScreenToWorldPoint(screenPos);
        // Flattened onto the UI plane so depth from the screen-to-world step does not shift the
        // popup.
        screenPos.z = 0;
        mUIPrefab.transform.position = screenPos;
        // FollowPosition gets the same target, point and offset, so later frames keep the popup
        // aligned; the scale is applied last.
        followPos.target = target;
        followPos.position = position;
        followPos.offset = offset;
        followPos.enabled = true;
        SetScale();
    }

    /// <summary>
    /// Sets a uniform scale equal to the scene's current scale; it also runs on message 1004, so
    /// the popup resizes with the map.
    /// </summary>
    private void SetScale()
    {
        float scale = GameMain.instance.SceneCtl.GetScale();
        mUIPrefab.transform.localScale = Vector3.one * scale;
    }


    /// <summary>
    /// 移除按钮
    /// </summary>
    private void RemoveButton()
    {
        // Hides every button in the snapshot from Start; the favorite and throw-position buttons
        // are not in it.
        int length = buttonList.Count;
        for (int i = 0; i < length; i++)
        {
            buttonList[i].SetActive(false);
        }
    }

    /// <summary>
    /// Only sends the request; the buttons change when message 8030 reaches SetBtnCollectionState.
    /// </summary>
    private void OnclickCollection(GameObject go)
    {
        Client.Instance.ClientSender.FaroriteRequest(posX, posY);
    }

    /// <summary>
    /// 取消收藏
    /// </summary>
    /// <param name="go"></param>
    private void OnclickNotCollection(GameObject go)
    {
        Client.Instance.ClientSender.FaroriteRemoveRequest(0, posX, posY);
    }

    /// <summary>
    /// 设置收藏按钮状态
    /// </summary>
    /// <param name="isCollect"></param>
    public void SetBtnCollectionState(bool isCollect)
    {
        // true shows the remove button and hides the add button, and false does the reverse.
        // Unlike SetCollectionBtn, it does not check coordinates, cross-server viewing or
        // obstacles.
        if (isCollect)
        {
            Btn_NotCollection.SetActive(true);
            Btn_Collection.SetActive(false);
        }
        else
        {
            Btn_NotCollection.SetActive(false);
            Btn_Collection.SetActive(true);
        }
    }

    /// <summary>
    /// 设置圣域建造显示
    /// </summary>
    /// <param name="mapData"></param>
    /// <param name="list"></param>
    void SetButtonShow(MapData mapData, List<eMapOperate> list)
    {
        // Restyles the listed operations whose look depends on game state; operations not matched
        // below keep their current look. BuildDispatch, SiegeAttackCastle and SiegeStopAttack read
        // fields of mapData.
        Player myPlayer = DatabaseManager.PlayerDatabase.Player;
        GameObject item;
        eMapOperate mapOperate;

        for (int i = 0; i < list.Count; i++)
        {
            mapOperate = list[i];
            if (mapOperate == eMapOperate.BuildDispatch)
            {
                if (buttonDic.TryGetValue(mapOperate, out item))
                {
                    MapAllianceData mapAllianceData = mapData.mapAlliance;
                    var label = item.transform.Find("Label").GetComponent<UILabel>();
                    var icon = item.transform.Find("Icon").GetComponent<UISprite>();
                    // Whether the player's alliance id matches the building's picks the
                    // own-building or other-building mapping.
                    SetAllianceBuildShow(mapAllianceData.state, mapAllianceData.allianceId == myPlayer.allianceId, icon, label);
                }
            }
            else if (mapOperate == eMapOperate.SiegeAttackCastle)
            {
                if (buttonDic.TryGetValue(mapOperate, out item))
                {
                    // A result of -1 from GetSiegeCanAttackPos greys the icon; any other value
                    // uses the normal atlas.
                    int canAttack = DatabaseManager.BattleDatabase.GetSiegeCanAttackPos(new SMapPos(mapData.posX, mapData.posY));
                    var icon = item.transform.Find("Icon").GetComponent<UISprite>();
                    if (canAttack == -1)
                    {
                        icon.atlas = ResourceManager.instance.GetAtlas("NMain4", "NMain4Grey");
                    }
                    else
                    {
                        icon.atlas = ResourceManager.instance.GetAtlas("NMain4", "NMain4");
                    }
                }
            }
            else if (mapOperate == eMapOperate.SiegeStopAttack)
            {
                if (buttonDic.TryGetValue(mapOperate, out item))
                {
                    if (mapData.mapSiegeWeaponData != null)
                    {
                        var icon = item.transform.Find("Icon").GetComponent<UISprite>();
                        // The icon stays normal only while the siege weapon is in the
                        // SiegeWeapon_Attack state. With no siege data, the icon is left as it
                        // was.
                        if (mapData.mapSiegeWeaponData.state != eSiegeWeaponStateType.SiegeWeapon_Attack)
                        {
                            icon.atlas = ResourceManager.instance.GetAtlas("NIcon", "NIconGrey");
                        }
                        else
                        {
                            icon.atlas = ResourceManager.instance.GetAtlas("NIcon", "NIcon");
                        }
                    }
                }
            }
            else if (mapOperate == eMapOperate.TransferDoor)
            {
                if (buttonDic.TryGetValue(mapOperate, out item))
                {
                    var icon = item.transform.Find("Icon").GetComponent<UISprite>();
                    // The icon is normal only when PVP is open, the view is cross-server and
                    // wellJoinServerOpenPVP is set; any other combination greys it.
                    if (DatabaseManager.ActivityDatabase.isOpenPVP && DatabaseManager.WorldMapDatabase.isCrossServer
                        && DatabaseManager.WorldMapDatabase.wellJoinServerOpenPVP)
                    {
                        icon.atlas = ResourceManager.instance.GetAtlas("NMain4", "NMain4");
                    }
                    else
                    {
                        icon.atlas = ResourceManager.instance.GetAtlas("NMain4", "NMain4Grey");
                    }
                }
            }
            else if (mapOperate == eMapOperate.DeploySiege)
            {
                if (buttonDic.TryGetValue(mapOperate, out item))
                {
                    var icon = item.transform.Find("Icon").GetComponent<UISprite>();
                    // Reset to normal first. It is then greyed when no siege soldiers remain, when
                    // battle siege data exists, or when viewing cross-server without a transfer
                    // door or without a passing CheckServerinfo.
                    icon.atlas = ResourceManager.instance.GetAtlas("NMain4", "NMain4");
                    if (DatabaseManager.SiegeDataBase.GetSiegeSoldierNum() <= 0)
                    {
                        icon.atlas = ResourceManager.instance.GetAtlas("NMain4", "NMain4Grey");
                        return;
                    }
                    else if (DatabaseManager.BattleDatabase.isHaveBattleSiegeData())
                    {
                        icon.atlas = ResourceManager.instance.GetAtlas("NMain4", "NMain4Grey");
                        return;
                    }
                    else if (DatabaseManager.WorldMapDatabase.isCrossServer && (!DatabaseManager.MapDatabase.IsHasTransterDoor || !DatabaseManager.PlayerDatabase.CheckServerinfo()))
                    {
                        icon.atlas = ResourceManager.instance.GetAtlas("NMain4", "NMain4Grey");
                        return;
                    }
                }
            }
            else if (mapOperate == eMapOperate.Attack)
            {
                if (buttonDic.TryGetValue(mapOperate, out item))
                {
                    var icon = item.transform.Find("Icon").GetComponent<UISprite>();
                    // Attack and Investigation are reset to normal first, so a grey icon from an
                    // earlier opening is undone. They are then greyed only during cross-server
                    // viewing when CheckServerinfo returns false.
                    icon.atlas = ResourceManager.instance.GetAtlas("NIcon", "NIcon");
                    if (DatabaseManager.WorldMapDatabase.isCrossServer && !DatabaseManager.PlayerDatabase.CheckServerinfo())
                    {
                        icon.atlas = ResourceManager.instance.GetAtlas("NIcon", "NIconGrey");
                    }
                }
            }
            else if (mapOperate == eMapOperate.Investigation)
            {
                if (buttonDic.TryGetValue(mapOperate, out item))
                {
                    var icon = item.transform.Find("Icon").GetComponent<UISprite>();
                    icon.atlas = ResourceManager.instance.GetAtlas("NIcon", "NIcon");
                    if (DatabaseManager.WorldMapDatabase.isCrossServer && !DatabaseManager.PlayerDatabase.CheckServerinfo())
                    {
                        icon.atlas = ResourceManager.instance.GetAtlas("NIcon", "NIconGrey");
                    }
                }
            }
        }
    }

    /// <summary>
    /// 设置圣域状态
    /// </summary>
    /// <param name="state"></param>
    /// <param name="isSelf"></param>
    void SetAllianceBuildShow(eAlliBuildState state, bool isSelf, UISprite icon, UILabel label)
    {
        // For the player's own building, construction and level-up show the build action,
        // destroying shows attack, repairing shows repair, and stationing shows the stationed
        // text; other states leave the label and icon unchanged.
        if (isSelf)//自己的建筑
        {
            switch (state)
            {
                case eAlliBuildState.Constructioning:
                case eAlliBuildState.LevelUping:
                    label.text = LanguageManager.Instance.GetLanguage("BUILDLABEL");
                    icon.spriteName = "ico_construct";
                    break;
                case eAlliBuildState.Destroying:
                    label.text = LanguageManager.Instance.GetLanguage("Attack");
                    icon.spriteName = "ico_attack";
                    break;
                case eAlliBuildState.Repairing:
                    label.text = LanguageManager.Instance.GetLanguage("RepairIdlePaoInfo");
                    icon.spriteName = "ico_construct";
                    break;
                case eAlliBuildState.Stationing:
                    label.text = LanguageManager.Instance.GetLanguage("Stationed");
                    icon.spriteName = "ico_soldiersAid";
                    break;
                default:
                    break;
            }
        }
        else//别人的建筑:
        {
            // For another alliance's building, every listed active state shows attack, and
            // destroying shows the dispatch text with its own icon.
            switch (state)
            {
                case eAlliBuildState.Constructioning:
                case eAlliBuildState.Repairing:
                case eAlliBuildState.Stationing:
                case eAlliBuildState.LevelUping:
                    label.text = LanguageManager.Instance.GetLanguage("Attack");
                    icon.spriteName = "ico_attack";
                    break;
                case eAlliBuildState.Destroying:
                    label.text = LanguageManager.Instance.GetLanguage("Dispatch");
                    icon.spriteName = "ico_chaichu";
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Searches buttonDic for the clicked object and invokes mAction with its operation; only when
    /// mAction is null does it call the four-argument callback. With neither callback set, the
    /// click does nothing.
    /// </summary>
    private void OnClickBtn(GameObject go)
    {
        foreach (var item in buttonDic)
        {
            if (item.Value == go)
            {

                if (mAction != null)
                {
                    mAction(item.Key);
                    break;
                }

                if (mActionMuliParam != null)
                {
                    // clickObj is null and posX and posY are -1 here unless the BlackDoor branch
                    // set clickObj.
                    mActionMuliParam(item.Key, clickObj, posX, posY);
                    break;
                }
            }
        }
    }
}
