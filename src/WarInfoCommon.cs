/*
 * Defines a scroll-list row that summarises one category of war reports, plus small data holders
 * that other views pass as row payloads. SetData reads a WarInfoCommonConfig and fills in the
 * unread badge, the duration, the message, and a title text and sprite chosen by sort type.
 * Clicking the row hides the summary view and opens the report list for that type. It then clears
 * the category's unread count and records the type as the current sort type in the war info
 * database. WarInfoConfig, BattleDetailSoldiers and TradeInfoConfig only store their constructor
 * arguments for other rows to read.
 */
using UnityEngine;
using System.Collections.Generic;

public class WarInfoCommon : ScrollItem
{
    private UISprite Img_Title;
    private UILabel Lbl_Title;
    private UILabel Lbl_Time;
    private UILabel Lbl_Msg;
    private WarInfoCommonConfig config;

    private WarInfoSortType type;
    private long warInfoId;
    private int index;
    private byte[] byteId;

    private Transform trans;
    private Transform itemTrans;
    private GameObject NewTip;
    private UILabel Lbl_Tip;

    /// <summary>
    /// Heading passed to the list view on click. SetData sets it per sort type, and the click
    /// handler replaces it with the generic war-info heading once used.
    /// </summary>
    private string title = string.Empty;

    public long WarInfoId
    {
        get { return warInfoId; }
    }

    /// <summary>
    /// Widgets are looked up by fixed child paths under Item. If a node is renamed, Find returns
    /// null and the following GetComponent or gameObject access throws. The click handler covers
    /// the whole row object.
    /// </summary>
    void Awake()
    {
        this.trans = transform;

        this.itemTrans = trans.Find("Item");

        Transform labelTittle = itemTrans.Find("ImgTitle");
        Img_Title = labelTittle.Find("Img_Title").GetComponent<UISprite>();
        Lbl_Title = itemTrans.Find("ImgName").Find("Lbl_Title").GetComponent<UILabel>();
        Lbl_Time = itemTrans.Find("Lbl_Time").GetComponent<UILabel>();
        Lbl_Msg = itemTrans.Find("Lbl_Msg").GetComponent<UILabel>();
        NewTip = itemTrans.Find("NewTip").gameObject;
        Lbl_Tip = itemTrans.Find("NewTip/Lbl_Tip").GetComponent<UILabel>();
        UIEventListener.Get(gameObject).onClick = OnclickShowList;
    }
    public override void Init(ScrollController scrollCtl)
    {
        base.Init(scrollCtl);
    }

    public override void SetData(ScrollData data)
    {
        index = scrollCtl.GetIndex(data);
        config = data.data as WarInfoCommonConfig;
        WarInfoData warInfoData = config.data;
        type = config.type;
        warInfoId = warInfoData.LongId;
        byteId = warInfoData.ByteId;
        // The badge is hidden first and only shown again when the category has unread reports, so
        // a row whose count drops to zero loses its badge.
        NewTip.SetActive(false);

        if (DatabaseManager.WarInfoDatabase.UnReadNumsDictionary[type] > 0)
        {
            NewTip.SetActive(true);
            Lbl_Tip.text = DatabaseManager.WarInfoDatabase.UnReadNumsDictionary[type].ToString();
        }
        string time = TimerUtil.GetDurationTimeOnDHM(warInfoData.DurationTimer);
        Lbl_Msg.text = warInfoData.WarInfoListName;
        DatabaseManager.ChatDatabase.SetOrnitMsg(Lbl_Msg.text, Lbl_Msg, 10, 464);
        Lbl_Time.text = time ;

        // Sort types not listed here leave the title label and sprite as they were before this
        // call.
        switch (type)
        {
            case WarInfoSortType.Attacker:
                Lbl_Title.text = LanguageManager.Instance.GetLanguage("WarInfoAtk");
                title = LanguageManager.Instance.GetLanguage("WarInfoAtk");
                Img_Title.spriteName = "attacker";
                break;
            case WarInfoSortType.Defender:
                Lbl_Title.text = LanguageManager.Instance.GetLanguage("WarInfoDef");
                title = LanguageManager.Instance.GetLanguage("WarInfoDef");
                Img_Title.spriteName = "defender";
                break;
            case WarInfoSortType.Collection:
                Lbl_Title.text = LanguageManager.Instance.GetLanguage("WarInfoCollection");
                title = LanguageManager.Instance.GetLanguage("WarInfoCollection");
                Img_Title.spriteName = "collection";
                break;
            case WarInfoSortType.Trade:
                Lbl_Title.text = LanguageManager.Instance.GetLanguage("WarInfoTrade");
                title = LanguageManager.Instance.GetLanguage("WarInfoTrade");
                Img_Title.spriteName = "trade";
                break;
            // Transport rows clear the message label, which was already formatted above, and pass
            // an empty heading on click.
            case WarInfoSortType.ResourceTransport:
                Lbl_Title.text = LanguageManager.Instance.GetLanguage("TransportMsg");
                title = string.Empty;
                Lbl_Msg.text = string.Empty;
                Img_Title.spriteName = "ico_rep_yunshu";
                break;
        }
        // Runs after the switch so it formats whichever title text the switch chose.
        DatabaseManager.ChatDatabase.SetOrnitMsg(Lbl_Title.text, Lbl_Title, 10, 300);
        gameObject.SetActive(true);
    }

    /// <summary>
    /// The view is shown with the current heading before that heading is reset. A second click
    /// before the next SetData therefore passes the generic war-info heading instead of the
    /// category one.
    /// </summary>
    void OnclickShowList(GameObject go)
    {
        UIManager.Instance.HideView("WarInfoView");
        UIManager.Instance.ShowView("WarInfoListView", title, this.type);
        title = LanguageManager.Instance.GetLanguage("WAR_INFO");

        NewTip.SetActive(false);

        // Both branches zero this category's unread count. The first passes the previous count and
        // -1 to the tracking point, the second passes 0 and 0.
        if (DatabaseManager.WarInfoDatabase.UnReadNumsDictionary[this.type] > 0)
        {
            int num = DatabaseManager.WarInfoDatabase.UnReadNumsDictionary[this.type];
            DatabaseManager.TrackPointDatabase.SetPoint(ePointType.WarInfo, num, -1);
            DatabaseManager.WarInfoDatabase.UnReadNumsDictionary[this.type] = 0;
        }
        else
        {
            DatabaseManager.TrackPointDatabase.SetPoint(ePointType.WarInfo, 0, 0);
            DatabaseManager.WarInfoDatabase.UnReadNumsDictionary[this.type] = 0;
        }
        // WarInfoDetailView reads this value back when it reopens the list after a chat deletion
        // message.
        DatabaseManager.WarInfoDatabase.currentSortType = this.type;
    }

    public override void Clear()
    {
        // Drops the payload reference and hides the row before the base class clears its own
        // state.
        config = null;
        this.gameObject.SetActive(false);
        base.Clear();
    }

}

/// <summary>
/// Payload for a player info row in the detail view. currentIndex is the row position read from
/// both sides' lists, and every call in WarInfoDetailView passes isAttacker as false.
/// </summary>
public class WarInfoConfig
{
    public WarInfoData data;
    public bool isAttacker;
    public int currentIndex;
    public bool isMonster;

    public WarInfoConfig(WarInfoData data, bool isAttacker, int currentIndex, bool isMonster)
    {
        this.data = data;
        this.isAttacker = isAttacker;
        this.currentIndex = currentIndex;
        this.isMonster = isMonster;
    }                                                               
}
/// <summary>
/// 兵结构
/// </summary>
public class BattleDetailSoldiers
{
    public int armyId;
    public List<float> armyStatusList;

    public bool isFightDraon;
    public WarInfoData data;

    /// <summary>
    /// The first constructor builds an army entry flagged as not a dragon fight by default; the
    /// second wraps a whole report flagged as a dragon fight by default. Fields the chosen
    /// constructor skips stay at 0 or null.
    /// </summary>
    public BattleDetailSoldiers(int armyId, List<float> armyStatusList,bool isFightDraon = false)
    {
        this.isFightDraon = isFightDraon;
        this.armyId = armyId;
        this.armyStatusList = armyStatusList;
    }
    public BattleDetailSoldiers(WarInfoData data, bool isFightDraon = true)
    {
        this.isFightDraon = isFightDraon;
        this.data = data;
    }
}
public class TradeInfoConfig
{
    /// <summary>
    /// 0:玩家贡献图标
    /// 1:用户路过捐赠资源图标
    /// 2:捐赠记录
    /// </summary>
    public int type;
    public int gold;
    public int wood;
    public int stone;
    public int steel;

    public int height;
    public TradeInfo info;

    /// <summary>
    /// Each constructor fills only its own fields and defaults type to the matching documented
    /// kind, so readers should branch on type first. For example, SetTrade passes height 42 plus 33
    /// per positive resource.
    /// </summary>
    public TradeInfoConfig(int gold, int type = 0)
    {
        this.gold = gold;
        this.type = type;
    }

    public TradeInfoConfig(int gold, int wood, int stone, int steel, int type = 1)
    {
        this.gold = gold;
        this.wood = wood;
        this.stone = stone;
        this.steel = steel;
        this.type = type;
    }

    public TradeInfoConfig(TradeInfo info, int height, int type = 2)
    {
        this.info = info;
        this.height = height;
        this.type = type;
    }
}
