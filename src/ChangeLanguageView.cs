/*
 * Lists the configured languages and applies the one the player picks. Each Enable pulls one
 * pooled LanguageItem into the grid for every language id from 1 to the count, and registers for
 * message 7117. Dormancy returns the items to the pool. Clicking an item broadcasts 7117 to clear
 * every row's markers. The item then stores its row name and short code in static LanguageDatabase
 * fields and lights its own markers. The confirm button reads those statics and, if the id differs
 * from the saved "languageIndex", switches language and logs in again.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;

[UI(Layer = UILayer.Secondary, IsFull = true)]
public class ChangeLanguageView : View, IMessage {
    #region 游戏对象 按钮定义

    private GameObject mBtnEnglish;
    private GameObject mBtnChinese;
    private GameObject mBtnTaiwan;
    private GameObject mBtnBack;
    private GameObject mBtnEnter;
    private UIPanel mPanel;
    private UIGrid mGrid;
    /// <summary>
    /// Every item created in ShowlanguageItem goes here, so ClearItem can return them to the pool.
    /// </summary>
    private List<LanguageItem> ClearList;
    /// <summary>
    /// 选中的语言
    /// </summary>
    private string selectLanguage;

    #endregion
    /// <summary>
    /// This empty override keeps the base Adaptive behaviour from running for this view.
    /// </summary>
    protected override void Adaptive() {
    }
    protected override void Start()
    {
        this.mBtnBack = GetChild("Top/Btn_Back");
        mBtnEnter = GetChild("Bottom/Btn_Enter");
        this.mPanel = GetChild("Top/Scroll View").GetComponent<UIPanel>();
        mGrid = GetChild("Top/Scroll View/Grid").GetComponent<UIGrid>();
        UIEventListener.Get(this.mBtnBack).onClick = this.OnClickBack;
        UIEventListener.Get(mBtnEnter).onClick = OnChangeLanguage;
        GetChild("Bottom/Btn_Enter/Label").GetComponent<UILabel>().text =
            LanguageManager.Instance.GetLanguage("OK");
        GetChild("Top/Lbl_Title").GetComponent<UILabel>().text =
            LanguageManager.Instance.GetLanguage("ChangeLanguageTitle");
        base.Start();
        ClearList = new List<LanguageItem>();
    }

    protected override void Enable(params object[] data)
    {
        
        base.Enable(data);
        Message.instance.Add(7117, this);
        ShowlanguageItem();
    }

    private void ShowlanguageItem()
    {
        // Ids run from 1 to the count inclusive. Each row is named after its id, and
        // OnClickLanguage later stores that name as ChangeLanguageID.
        for (int i = 1; i <= DatabaseManager.LanguageDatabase.GetlanguageCount(); i++) {
            GameObject gameObject = PoolManager.Instance.GetAtPool("View", "LanguageItem", mGrid.transform);
            gameObject.name = i.ToString();
            LanguageItem languageItem = new LanguageItem(gameObject);
            LanguageTypeConfig cfg = DatabaseManager.LanguageDatabase.Getlanguagetype(i);
            languageItem.SetInfo(cfg);
            ClearList.Add(languageItem);
        }
        // Resets the grid to (0, -15) and then repositions it at once.
        mGrid.transform.localPosition = new Vector2(0, -15);
        mGrid.repositionNow = true;
        mGrid.Reposition();

    }

    private void ClearItem()
    {
        int count1 = ClearList.Count;
        for (int i = 0; i < count1; i++) {
            ClearList[i].Dispose();
        }
        ClearList.Clear();
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView<ChangeLanguageView>("ChangeLanguageView");
        UIManager.Instance.RemoveLinkContentByName("ChangeLanguageView");
        UIManager.Instance.ShowView<AccountSettingsView>("AccountSettingsView");
    }
    /// <summary>
    /// 点击进行语言的确定
    /// </summary>
    /// <param name="go"></param>
    private void OnChangeLanguage(GameObject go) {
        DatabaseManager.PlayerDatabase.isAgreement = false; //修改角色语言需要重新连接
        string defaultlanguageId = PlayerPrefs.GetString("languageIndex");
        //选择相同语言时不做任何操作
        if (LanguageDatabase.ChangeLanguageID == defaultlanguageId) {
            return;
        }
        // Passes both the short code and the id taken from the clicked item.
        LanguageManager.Instance.SetLanguage(LanguageDatabase.Changelanguage,LanguageDatabase.ChangeLanguageID);

        //重新进行登录  进行语言修改
        GameMain.instance.connectLogic.ReLogin();
        DatabaseManager.PlayerDatabase.IsFristLogin = false;
    }

    public void RecvMsg(int cmd, params object[] data) {
        if (cmd == 7117) {
            // Hides the markers on every grid row. OnClickLanguage sends 7117 before lighting its
            // own markers, so only the clicked row stays marked.
            for (int i = 0; i < mGrid.GetChildList().Count; i++) {
                mGrid.GetChild(i).Find("Spr_ischange").gameObject.SetActive(false);
                mGrid.GetChild(i).Find("Spr_selected").gameObject.SetActive(false);

            }
        }
    }

    protected override void Dormancy()
    {
        base.Dormancy();
        Message.instance.Remove(7117, this);
        // The items are disposed here, so the next Enable builds a fresh list.
        ClearItem();
    }
}


/// <summary>
/// Wraps one pooled language row: its label, its two marker sprites and its click handlers.
/// </summary>
public class LanguageItem {
    private GameObject obj;
    private Transform transform;
    private UISprite _mIconSprite;
    private UISprite Spr_ischange;
    private UILabel Lab_language;
    private Transform spr_Selected;
    private GameObject spr_ChoiceItem;
    private string language = string.Empty;

    public LanguageItem(GameObject obj)
    {
        this.obj = obj;
        this.transform = obj.transform;
        this.Lab_language = transform.Find("Lab_language").GetComponent<UILabel>();
        this.Spr_ischange = transform.Find("Spr_ischange").GetComponent<UISprite>();
        spr_ChoiceItem = transform.Find("Sprite").gameObject;
        this.spr_Selected = transform.Find("Spr_selected");
        this.Spr_ischange.gameObject.SetActive(false);
        this.spr_Selected.gameObject.SetActive(false);
        UIEventListener.Get(this.obj).onClick = OnClickLanguage;
        UIEventListener.Get(spr_ChoiceItem).onClick = OnClickLanguage;
    }

    public void SetInfo(LanguageTypeConfig cfg)
    {
        this.language = cfg.shorthand;
        Lab_language.text = cfg.name;
        // PlayerPrefs.GetString returns an empty string for a missing key. A saved id wins.
        // Without one, the short code is matched against the saved language or, failing that,
        // against the country name.
        string defaultlanguage = PlayerPrefs.GetString("language");
        string defaultlanguageId = PlayerPrefs.GetString("languageIndex");
        if (string.IsNullOrEmpty(defaultlanguageId)) {
            if (string.IsNullOrEmpty(defaultlanguage)) {
                defaultlanguage = DatabaseManager.RechargeDatabase.GetCountryName();
            }
            if (cfg.shorthand == defaultlanguage) {

                Spr_ischange.gameObject.SetActive(true);
                spr_Selected.gameObject.SetActive(true);
            }
            else {
                Spr_ischange.gameObject.SetActive(false);
                spr_Selected.gameObject.SetActive(false);
            }
        }
        else {
            if (cfg.id.ToString() == defaultlanguageId) {

                Spr_ischange.gameObject.SetActive(true);
                spr_Selected.gameObject.SetActive(true);
            }
            else {
                Spr_ischange.gameObject.SetActive(false);
                spr_Selected.gameObject.SetActive(false);
            }
        }
        obj.SetActive(true);

    }

    private void OnClickLanguage(GameObject go)
    {
        Message.instance.Send(7117);
        LanguageDatabase.ChangeLanguageID = obj.name;
        LanguageDatabase.Changelanguage = language;
        Spr_ischange.gameObject.SetActive(true);
        spr_Selected.gameObject.SetActive(true);

    }
    private void Change() {
        // Asks for confirmation and, if the code differs from the saved "language", applies it
        // with an empty id and logs in again.
        string defaultlanguageId = PlayerPrefs.GetString("language");
        if (LanguageDatabase.Changelanguage == defaultlanguageId) {
            return;
        }
        string desc = LanguageManager.Instance.GetLanguage("ChangeLanguageMsg");
        UIManager.DialogCallBack callback = () => {
            LanguageManager.Instance.SetLanguage(LanguageDatabase.Changelanguage, string.Empty);
            //重新登录
            GameMain.instance.connectLogic.ReLogin();
            DatabaseManager.PlayerDatabase.IsFristLogin = false;
        };
        UIManager.Dialog(LanguageManager.Instance.GetLanguage("ChangeLanguageTitle"),desc, null, callback);
    }

    public void Dispose() {
        // Deactivates the row before handing it back to the "LanguageItem" pool.
        obj.SetActive(false);
        PoolManager.Instance.AddToPool("LanguageItem", this.obj);

    }
}
