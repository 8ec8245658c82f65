/*
 * Shows an alliance warehouse screen: a header with the alliance name, the number of member
 * deposits and the summed stored resources, plus a scrolling list with one row per deposit.
 * AllianceWarehouseView receives the depot response in Enable. It fills the header through the
 * nested detail class and builds one ScrollData per entry for the scroll controller. Each
 * AllianceWarehouseItem row can fold out to show pooled resource entries, and it reports its new
 * height back to the shared scroll controller so neighbouring rows shift. The destroy button sends
 * a delete request with the stored building key, but only for alliance positions 1 and 2.
 */
using Dragon;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scroll row for one member deposit. The scroll controller calls SetData when the row is shown and
/// Clear when it is recycled, so Clear has to undo any unfolded state and release the pooled
/// children.
/// </summary>
public class AllianceWarehouseItem : ScrollItem
{
    private GameObject mSprIcon;
    private Transform mBtnUnfold;
    
    private UILabel mLabName;
    private UILabel mLabNum;
    private UILabel mLabState;
    private Transform resInfoGo;
    private UIGrid resGrid;
    /// <summary>
    /// True while the resource list is shown; the arrow button toggles it and Clear forces it back
    /// to false.
    /// </summary>
    private bool isUnfold;
    private List<Dragon.FinanceInfo> ResDatas;
    private ScrollData scrollData;
    private int scrollIndex;
    /// <summary>
    /// Folded and unfolded row heights, assigned in SetData; SetSize adds 10 to whichever one is
    /// current.
    /// </summary>
    private int height;
    private int unfoldHeight;
    /// <summary>
    /// ResItem wrappers created on unfold; ClearItem disposes each one when the row folds or is
    /// recycled.
    /// </summary>
    private List<ResItem> resList = new List<ResItem>();

    private void Awake()
    {
        mSprIcon = base.transform.Find("Spr_Icon").gameObject;
        mBtnUnfold = base.transform.Find("Btn_Unfold");
        // The arrow starts unrotated and the resource panel starts hidden, which matches the
        // folded state.
        mBtnUnfold.localEulerAngles = Vector3.zero;
        
        mLabName = base.transform.Find("Lab_Name").GetComponent<UILabel>();
        mLabNum = base.transform.Find("Lab_num").GetComponent<UILabel>();
        mLabState = base.transform.Find("Lab_State").GetComponent<UILabel>();
        resInfoGo = base.transform.Find("ResInfo");
        resInfoGo.gameObject.SetActive(false);
        resGrid = base.transform.Find("ResInfo/UIGrid").GetComponent<UIGrid>();
        
        UIEventListener.Get(this.mBtnUnfold.gameObject).onClick = OnClickUnfold;
    }

    public override void SetData(ScrollData data)
    {
        this.scrollData = data;
        // The row payload is cast with as; any type other than AllianceDepotOnceInfo yields null,
        // and SetUserInfo then fails on it.
        AllianceDepotOnceInfo info = scrollData.data as AllianceDepotOnceInfo;
        height = 100;
        unfoldHeight = 288;
        SetUserInfo(info);
        base.gameObject.SetActive(true);
    }

    public override void Clear()
    {
        if (resInfoGo.gameObject.activeSelf)
        {
            this.resInfoGo.gameObject.SetActive(false);
            this.mBtnUnfold.localEulerAngles = Vector3.zero;
            // Collapses through the isClear branch of SetSize, so the controller shrinks this
            // entry back to 110 and moves toward the next row instead of onto this one.
            this.SetSize(isUnfold = false, true);
            ClearItem();
        }
        base.gameObject.SetActive(false);
    }

    private void SetUserInfo(AllianceDepotOnceInfo info)
    {
        // Kept for SetUnfoldState, which builds the child entries from this list later.
        ResDatas = info.info;
        GameUtils.SetHead(info.icon, info.uid, this.mSprIcon, 78, true, 0, 0, false);
        this.mLabName.text = GameUtils.BytesToString(info.nickname);
        // Header number is the total over this member's resource entries, as summed by
        // GetResAllNum.
        int num = DatabaseManager.AllianceBuildDatabase.GetResAllNum(ResDatas);
        this.mLabNum.text = string.Format(LanguageManager.Instance.GetLanguage("AllianceResourceNum"), num);
        this.mLabState.text = LanguageManager.Instance.GetLanguage("AllianceStorageing");
    }

    private void OnClickUnfold(GameObject go)
    {
        // Flips the field and passes the new value on; the parameter of SetUnfoldState shadows the
        // field.
        SetUnfoldState(isUnfold = !isUnfold);
    }

    private void SetUnfoldState(bool isUnfold)
    {
        mBtnUnfold.localEulerAngles = isUnfold ? new Vector3(0, 0, -90) : Vector3.zero;
        resInfoGo.gameObject.SetActive(isUnfold);
        if (isUnfold)
        {
            for (int i = 0; i < ResDatas.Count; i++)
            {
                // Entries with zero or negative value get no ResItem, so a member holding one
                // positive resource unfolds to one child.
                if (ResDatas[i].value <= 0) continue;
                var obj = PoolManager.Instance.GetAtPool("View", "ResItem", this.resGrid.transform);
                var res = new ResItem(obj);
                res.SetData(ResDatas[i]);
                this.resList.Add(res);
            }
            // Lays out the newly added pooled children in the grid.
            resGrid.Reposition();
        }
        else
        {
            ClearItem();
        }
        // Always resizes after a toggle, and the non-clear path of SetSize scrolls this row into
        // view.
        this.SetSize(isUnfold);
    }

    private void SetSize(bool isUnfold,bool isClear = false)
    {
        // Example: folded gives 100 + 10 = 110 and unfolded gives 288 + 10 = 298.
        int count = isUnfold ? unfoldHeight : height;
        count = count + 10;
        scrollCtl.SetSize(scrollData, count);
        if (!isClear)
        {
            scrollCtl.MoveTo(scrollData, false, false, false);
        }
        else
        {
            scrollIndex = scrollCtl.GetIndex(scrollData);
            // Returns without scrolling when the row is not found (negative index) or sits at or
            // past the controller's last index, because no following row exists.
            if (scrollIndex < 0 || scrollIndex >= scrollCtl.LastIndex) return;
            // When the viewport is full, moves to the next row's data; otherwise moves by index.
            if (scrollCtl.IsRectFull())
            {
                scrollCtl.MoveTo(scrollCtl.GetData(scrollIndex + 1), true, false, false);
            }
            else
            {
                scrollCtl.MoveTo(scrollIndex + 1);
            }
        }
    }

    private void ClearItem()
    {
        for (int i = 0; i < this.resList.Count; i++)
        {
            this.resList[i].Dispose();
            // Each slot is nulled after Dispose, then the list is emptied so the next unfold
            // starts from zero.
            this.resList[i] = null;
        }
        this.resList.Clear();
    }
}

[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class AllianceWarehouseView : View
{
    /// <summary>
    /// Header block: the fixed captions are set once in the constructor, and the three value labels
    /// are set on each SetData call.
    /// </summary>
    private class AlliWarehouseDestail
    {
        private GameObject gameObject;
        private Transform transform;
        private UILabel mLabguildName;
        private UILabel LabPeopleNum;
        private UILabel mLabAllStoreNum;
        private AllianceWarehouseView view;

        public AlliWarehouseDestail(GameObject go)
        {
            this.gameObject = go;
            this.transform = this.gameObject.transform;
            this.mLabguildName = transform.Find("Label_guildName").GetComponent<UILabel>();
            this.LabPeopleNum = transform.Find("Label_PeopleNum").GetComponent<UILabel>();
            this.mLabAllStoreNum = transform.Find("Label_AllStoreNum").GetComponent<UILabel>();

            UILabel storageNum = transform.Find("Label_allPeople").GetComponent<UILabel>();
            storageNum.text = LanguageManager.Instance.GetLanguage("AllianceStorageNum");
            storageNum = transform.Find("Label_allReserves").GetComponent<UILabel>();
            storageNum.text = LanguageManager.Instance.GetLanguage("AllianceResourceAllNum");

            storageNum = transform.Find("ValumeInfo/Lab_Valume").GetComponent<UILabel>();
            storageNum.text = LanguageManager.Instance.GetLanguage("AllianceStorageViewTip");
            
        }

        /// <summary>
        /// Counts the entries and sums GetResAllNum over each entry's resource list; a null list
        /// shows 0 and 0. Example: two entries totalling 1200 and 800 give count 2 and num 2000,
        /// which MathUtil.SetDiamondNum then formats.
        /// </summary>
        public void SetData(List<AllianceDepotOnceInfo> userResList, AllianceWarehouseView view)
        {
            int num = 0;
            int count = 0;
            if (userResList != null)
            {
                count = userResList.Count;
                for (int i = 0; i < count; i++)
                {
                    num += DatabaseManager.AllianceBuildDatabase.GetResAllNum(userResList[i].info);
                }
            }
            this.LabPeopleNum.text = count.ToString();
            this.mLabAllStoreNum.text = MathUtil.SetDiamondNum(num);
            // The alliance name comes from the local player, not from the response.
            this.mLabguildName.text =  DatabaseManager.PlayerDatabase.Player.allianceName;
        }

        public void Dispose()
        {
            this.view = null;
        }
    }

    private AlliWarehouseDestail buildDestail;


    private UILabel mLabTitle;

    private UISprite mBtnDestory;

    /// <summary>
    /// Building key from the last response; it is sent unchanged with the delete request.
    /// </summary>
    private byte[] sBuildKey;
    /// <summary>
    /// Recomputed on every SetData from the player's alliance position.
    /// </summary>
    private bool isLeader;
    private ScrollController mScroll;
    private UIPanel mPanel;
    private List<ScrollData> scrollDataList;
    private UISprite flagIcon;
    private UILabel mLabLevel;
    protected override void Start()
    {
        this.scrollDataList = new List<ScrollData>();
        this.mScroll = this.GetChild("Top/UIScrollView").GetComponent<ScrollController>();
        this.mPanel = this.mScroll.transform.GetComponent<UIPanel>();
        mScroll.AddPrefab("AllianceWarehouseItem", ResourceManager.instance.GetABResource("View", "AllianceWarehouseItem"));
        mScroll.AddPrefab("AllianceBuildJoinItem", ResourceManager.instance.GetABResource("View", "AllianceBuildJoinItem"));
        GameObject go = this.GetChild("Top/BuildDesGroup");
        this.buildDestail = new AlliWarehouseDestail(go);
        go = this.GetChild("Top/Btn_Back");
        UIEventListener.Get(go).onClick = OnClickBack;
        this.mBtnDestory = this.GetChild("Bottom/Btn_Destroy").GetComponent<UISprite>();
        UIEventListener.Get(this.mBtnDestory.gameObject).onClick = OnClickDestroy;
        this.mBtnDestory.transform.GetComponentInChildren<UILabel>().text = LanguageManager.Instance.GetLanguage("BUILDINGDESTROY");
        this.mLabTitle = this.GetChild("Top/Lab_Title").GetComponent<UILabel>();
        AllianceBuildingConfig config = DatabaseManager.AllianceBuildDatabase.GetBuildConfig(eAlliBuildType.WAREHOUSE);
        // Title text is looked up using the warehouse building config's name as a language key.
        this.mLabTitle.text = LanguageManager.Instance.GetLanguage(config.name.ToString());

        flagIcon = GetChild("Top/BuildDesGroup/BuildLevel").GetComponent<UISprite>();
        mLabLevel = GetChild("Top/BuildDesGroup/BuildLevel/Lab_Level").GetComponent<UILabel>();
        int level = 1;
        int myFlag = DatabaseManager.PlayerDatabase.Player.allianceFlag;
        // The flag sprite is named after the player's flag number; the level label formats the
        // LEVEL text with the local value.
        flagIcon.spriteName = myFlag.ToString();
        mLabLevel.text = string.Format("{0}:{1}", LanguageManager.Instance.GetLanguage("LEVEL"), level);
    }

    protected override void Adaptive()
    {
        // Extra screen height beyond the design height is added to the scroll panel. Example: a
        // device 1334 tall against a 1280 design adds 54, so an 800-high panel becomes 854 with y
        // = -427.
        int deltaHeight = GameMain.deviceHeight - GameMain.designHeight;
        this.mPanel.SetRect(0, -(this.mPanel.height + deltaHeight) * 0.5f, this.mPanel.width, this.mPanel.height + deltaHeight);
        this.mScroll.SetParent(mScroll.gameObject);
    }

    protected override void Enable(params object[] data)
    {
        // data[0] must be an AskAllianceDepotRes; the cast throws on any other type.
        SetData((AskAllianceDepotRes)data[0]);
    }

    protected override void Dormancy()
    {
        this.buildDestail.Dispose();
    }

    private void SetData(AskAllianceDepotRes data)
    {
        this.buildDestail.SetData(data.list, this);
        this.sBuildKey = data.sBuildKey;
        Player player = DatabaseManager.PlayerDatabase.Player;
        // Positions 1 and 2 get the red button and the confirm dialog; every other position gets
        // the gray sprite and a tip.
        this.isLeader = (player.alliancePos == 1 || player.alliancePos == 2);
        this.mBtnDestory.spriteName = this.isLeader ? "Btn_red" : "Btn_gray";
        SetResInfo(data.list);
    }

    private void SetResInfo(List<AllianceDepotOnceInfo> userResList)
    {
        // The scroll is cleared on every refresh, so earlier rows go through
        // AllianceWarehouseItem.Clear; a null or empty list leaves the scroll empty.
        this.mScroll.Clear(true);
        scrollDataList.Clear();
        if (userResList != null && userResList.Count > 0)
        {
            for (int i = 0; i < userResList.Count; i++)
            {
                AllianceDepotOnceInfo once = userResList[i];
                // The 110 equals the folded size that AllianceWarehouseItem.SetSize reports (100 +
                // 10).
                scrollDataList.Add(new ScrollData("AllianceWarehouseItem", 610, 110, once, -305));
            }
            this.mScroll.SetData(scrollDataList, true);
        }
    }

    private void OnClickDestroy(GameObject go)
    {
        if (this.isLeader)
        {
            // The delete request and the close happen only inside the dialog's confirm callback.
            UIManager.Dialog(string.Empty, LanguageManager.Instance.GetLanguage("DestoryAlliBuildConfirm"),null, () =>{
                Client.Instance.ClientSender.AllianceBuildDelReq(sBuildKey);
                this.OnClickBack(null);
            }, true);
        }
        else
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("DestoryAlliBuildTip"), 260);
        }
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("AllianceWarehouseView");
        UIManager.Instance.ShowView("MainUIView");
    }
}
