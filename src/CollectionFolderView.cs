/*
 * Drives a secondary-layer panel with two tabs, one for the favourites list and one for the enemy
 * list, both filled from the same server response. Start caches the widgets, registers the item
 * prefab with the ScrollController and wires the tab and back buttons. Enable subscribes to
 * FarorateDataResponse and plays the opening scale tween; Dormancy unsubscribes and empties the
 * scroll view. A tab click restyles the tabs at once and sends FaroriteListRequest with 0 or 1.
 * The reply reaches RecvMsg, which hands the type and list to SetCollectionFolderView to rebuild
 * the rows.
 */
using Dragon;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 收藏夹界面
/// </summary>
[UIAttribute(Layer = UILayer.Secondary, IsFull = false)]
public class CollectionFolderView : View, IMessage
{
    /// <summary>
    /// 最外层的干道
    /// </summary>
    private Transform trans;

    private UILabel Lbl_Title;

    private ScrollController sc;

    private UIPanel panel;

    private List<ScrollData> list;
    private UISprite Img_BtnCollection;
    private UISprite Img_BtnEnemy;
    private UILabel Lbl_Collection;
    private UILabel Lbl_Enemy;

    public CollectionFolderView()
    {

    }
    protected override void Start()
    {
        trans = GetChild("Center").transform;
        Lbl_Title = GetChild("Center/BackGround/Frame/Top/Lbl_Title").GetComponent<UILabel>();
        sc = GetChild("Center/BackGround/Frame/Scroll View").GetComponent<ScrollController>();
        list = new List<ScrollData>();
        panel = GetChild("Center/BackGround/Frame/Scroll View").GetComponent<UIPanel>();
        Img_BtnCollection = GetChild("Center/BackGround/Frame/Bottom/Btn_Collection").GetComponent<UISprite>();
        Img_BtnEnemy = GetChild("Center/BackGround/Frame/Bottom/Btn_Enemy").GetComponent<UISprite>();
        Lbl_Collection = GetChild("Center/BackGround/Frame/Bottom/Btn_Collection/Lbl_Collection").GetComponent<UILabel>();
        Lbl_Enemy = GetChild("Center/BackGround/Frame/Bottom/Btn_Enemy/Lbl_Enemy").GetComponent<UILabel>();
        // The view starts in the favourites-tab state: that label gets the F9E7BB colour markup
        // and the enemy label gets 9E8369, the same pair CollectPageShow sets.
        Lbl_Collection.text = string.Format("[{0}]{1}[-]", "F9E7BB", LanguageManager.Instance.GetLanguage("CollectionFolderTitle"));
        Lbl_Enemy.text = string.Format("[{0}]{1}[-]", "9E8369", LanguageManager.Instance.GetLanguage("CollectionEnemyTitle"));
        Lbl_Title.text = LanguageManager.Instance.GetLanguage("CollectionFolderTitle");
        // Registers the prefab under the key "CollectionFolderItem", the same name each ScrollData
        // row in SetCollectionFolderView asks for, so those rows can be instantiated.
        sc.AddPrefab("CollectionFolderItem", ResourceManager.instance.GetABResource("View", "CollectionFolderItem"));

        UIEventListener.Get(GetChild("Center/BackGround/Frame/Bottom/Btn_Collection")).onClick = OnclickCollection;
        UIEventListener.Get(GetChild("Center/BackGround/Frame/Bottom/Btn_Enemy")).onClick = OnclickEnemy;
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnclickBack;
        tweenC = GetChild("Center").GetComponent<TweenScale>();
    }
    private TweenScale tweenC;

    protected override void Enable(params object[] data)
    {
        sc.SetParent(sc.gameObject);
        // This subscription is paired with the Remove in Dormancy, so list responses are delivered
        // here only while the view is enabled.
        Message.instance.Add((int)MessageID.FarorateDataResponse, this);
        TaskSkipLogic.Instance.IsCloseHand = true;
        UIManager.Instance.HideView("MapOperateView");
        Message.instance.Send((int)MessageID.HideMainUIView);
        // Puts the panel at the tween's start scale before the timer callback restarts the tween,
        // so it does not first appear at whatever scale it last ended on.
        trans.localScale = tweenC.from;
        TimerManager.instance.Add((n) =>
        {
            tweenC.ResetToBeginning();
            tweenC.PlayForward();
            FinishCallBack();
        }, 0.1f, 1, false);
    }
    private void FinishCallBack()
    {
        UIManager.Instance.ReDraw(UILayer.Secondary);
    }
    protected override void Adaptive()
    {
    }

    protected override void Dormancy()
    {
        list.Clear();
        sc.Clear(true);
        Message.instance.Remove((int)MessageID.FarorateDataResponse, this);
        TaskSkipLogic.Instance.IsCloseHand = false;
    }
    public override void Destroy()
    {
        sc.Dispose();
        base.Destroy();
    }
    public void SetCollectionFolderView(int type, List<Dragon.PBFarorite> collectionList)
    {
        // Both the controller and the backing list are cleared first, so a response replaces the
        // rows rather than appending to them. A type other than 0 or 1 leaves the tab styling
        // untouched but still fills the rows.
        sc.Clear(true);
        list.Clear();
        if (type == 0)//收藏夹页面
        {
            CollectPageShow();
        }
        else if (type == 1)
        {
            EnemyPageShow();
        }
        // With a null list the view stays empty and the scroll position is not reset.
        if (collectionList != null)
        {
            // Alternates per row and is passed into each CollectionItemConfig; three entries get
            // true, false, true.
            bool boolItem = true;
            for (int i = 0; i < collectionList.Count; i++)
            {
                    list.Add(new ScrollData("CollectionFolderItem", 550, 102, new CollectionItemConfig(type, collectionList[i], boolItem), -275));
                    if (boolItem)
                    {
                        boolItem = false;
                    }
                    else
                    {
                        boolItem = true;
                    }
            }
            sc.SetData(list);
            sc.MoveToTop();
        }
    }
    private void OnclickCollection(GameObject go)
    {
        // The tabs are restyled before the request is sent, but the rows only change when the
        // response arrives through RecvMsg.
        CollectPageShow();
        Client.Instance.ClientSender.FaroriteListRequest(0);
    }
    private void OnclickEnemy(GameObject go)
    {
        EnemyPageShow();
        Client.Instance.ClientSender.FaroriteListRequest(1);
    }
    private void OnclickBack(GameObject go)
    {
        UIManager.Instance.HideView("CollectionFolderView");
        // Returns to CrossServerView when the world map is in cross-server mode, otherwise to
        // MainUIView, then empties the cached enemy collection if it exists.
        if(DatabaseManager.WorldMapDatabase.isCrossServer)
        {
            UIManager.Instance.ShowView("CrossServerView");
        }
        else
            UIManager.Instance.ShowView("MainUIView");
        if (DatabaseManager.PlayerDatabase.collectionFolderEnemy != null)
        {
            DatabaseManager.PlayerDatabase.collectionFolderEnemy.Clear();
        }
    }
    private void CollectPageShow()
    {
        Lbl_Title.text = LanguageManager.Instance.GetLanguage("CollectionFolderTitle");
        Img_BtnCollection.spriteName = "tab2bright";
        Lbl_Collection.text = string.Format("[{0}]{1}[-]", "F9E7BB", LanguageManager.Instance.GetLanguage("CollectionFolderTitle"));
        Img_BtnEnemy.spriteName = "tab2drak";
        Lbl_Enemy.text = string.Format("[{0}]{1}[-]", "9E8369", LanguageManager.Instance.GetLanguage("CollectionEnemyTitle"));
    }
    private void EnemyPageShow()
    {
        Lbl_Title.text = LanguageManager.Instance.GetLanguage("CollectionEnemyTitle");
        Img_BtnCollection.spriteName = "tab2drak";
        Lbl_Collection.text = string.Format("[{0}]{1}[-]", "9E8369", LanguageManager.Instance.GetLanguage("CollectionFolderTitle"));
        Img_BtnEnemy.spriteName = "tab2bright";
        Lbl_Enemy.text = string.Format("[{0}]{1}[-]", "F9E7BB", LanguageManager.Instance.GetLanguage("CollectionEnemyTitle"));
    }
    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            case (int)MessageID.FarorateDataResponse:
                {
                    // Expects data[0] to be the page type and data[1] the list; other types in
                    // those slots make the casts throw.
                    SetCollectionFolderView((int)data[0], (List<PBFarorite>)data[1]);
                }
                break;
        }
    }
}
