/*
 * One row of the alliance contribution ranking inside a ScrollController list. Init caches the
 * widgets and sets up ItemDrag with the AllianceDonate type and an offset of 102. SetData then
 * stores the row's PBContributeInfo and fills in the rank, the name and the season and daily
 * totals. The kick button's look and its click follow the same position rule: position 1 may act
 * on any row, and position 2 only on rows whose postion is neither 1 nor 2. Confirming a kick
 * sends the request and asks for the ranking again.
 */
#region Using
using Dragon;
using UnityEngine;
#endregion Using

public class DonateItem : ScrollItem
{
    #region Members

    UILabel _LabRankP;

    UILabel _LabNameP;

    UILabel _LabAllDonate;

    UILabel _LabDonateToday;

    GameObject _SpHead;

    GameObject _DeleteBtn; //踢出同盟
    UILabel _deleteLabel;

    ItemDrag ItemDrag;
    PBContributeInfo infos;

    UISprite _deleteSprite;
    UISprite _SpRankP;

    GameObject collider;

    float offsetX = 102f;

    #endregion

    #region Methods

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="scrollCtl"></param>
    public override void Init(ScrollController scrollCtl)
    {
        ItemDrag = transform.GetComponent<ItemDrag>();
        _SpHead = transform.Find("Item/SpHead").gameObject;
        _LabRankP = transform.Find("Item/LabRank").GetComponent<UILabel>();

        _LabNameP = transform.Find("Item/LabName").GetComponent<UILabel>();

        _LabAllDonate = transform.Find("Item/LabAllDonate").GetComponent<UILabel>();

        _LabDonateToday = transform.Find("Item/LabDonateToday").GetComponent<UILabel>();

        _DeleteBtn = transform.Find("Btn_Delete").gameObject;
        _deleteLabel = transform.Find("Btn_Delete/Lab_Delete").GetComponent<UILabel>();
        _deleteSprite = transform.Find("Btn_Delete").GetComponent<UISprite>();
        _SpRankP = transform.Find("Item/SpRank").GetComponent<UISprite>();

        collider = transform.Find("Item/Collider").gameObject;
        _deleteLabel.text = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_12");

        UIEventListener.Get(_DeleteBtn).onClick = DeleteCallBack;

        UIEventListener.Get(collider).onClick = OnClickCallback;
        // The guard keeps the AllianceDonate entry from being added a second time if Init runs
        // again.
        if (!ItemDrag.dictCommonTween.ContainsKey(DragItemType.AllianceDonate))
        {
            ItemDrag.dictCommonTween.Add(DragItemType.AllianceDonate, null);
        }
        ItemDrag.Init(DragItemType.AllianceDonate, offsetX, scrollCtl, null);

        base.Init(scrollCtl);
    }

    private void DeleteCallBack(GameObject go)
    {
        // Uses infos from the last SetData, so the button acts on whichever member the row
        // currently shows.
        string msg = string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_13"), GameUtils.BytesToString(infos.name));
        int position = DatabaseManager.AllianceDatabase.getMyAlliancePosition();

        // For example, if the viewer's position is 2, a row with postion 3 gets the confirm
        // dialog, while a row with postion 1 or 2 gets the KickOutAllianceTip alert.
        if (position == 1)
        {
            UIManager.Dialog(string.Empty, msg, LanguageManager.Instance.GetLanguage("OK"), CallBack, true);
        }
        else if (position == 2 && infos.postion != 1 && infos.postion != 2)
        {
            UIManager.Dialog(string.Empty, msg, LanguageManager.Instance.GetLanguage("OK"), CallBack, true);
        }
        else
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("KickOutAllianceTip"), 260);
        }
    }
    private void CallBack()
    {
        Client.Instance.ClientSender.KickOutAlliance(infos.uid);
        // The ranking is requested again right after the kick so the list can reflect the removal.
        Client.Instance.ClientSender.ContributeRankReq();
    }

    /// <summary>
    /// 设置item数据
    /// </summary>
    /// <param name="data"></param>
    public override void SetData(ScrollData data)
    {
        infos = (PBContributeInfo)data.data;
        ShowInfo(infos);
        gameObject.SetActive(true);
    }

    void ShowInfo(PBContributeInfo info)
    {
        GameUtils.SetHead(info.icon, info.uid, _SpHead, 73, true);
        _LabRankP.text = info.ranking.ToString();
        _LabAllDonate.text = string.Format(LanguageManager.Instance.GetLanguage("SeasonDonate"), MathUtil.SetDiamondNum(info.valueseason));
        _LabNameP.text = GameUtils.BytesToString(info.name);
        _LabDonateToday.text = MathUtil.SetDiamondNum(info.valueday);

        // Ranks 1 to 3 get the yellow background, and every other rank gets the second sprite.
        if (info.ranking <= 3)
        {
            _SpRankP.spriteName = "rankingdiyellow";
        }
        else
        {
            _SpRankP.spriteName = "rankingdiorg";
        }
        int position = DatabaseManager.AllianceDatabase.getMyAlliancePosition();

        // Mirrors the rule in DeleteCallBack: a red sprite and text where a kick is allowed, grey
        // otherwise.
        if (position == 1)
        {
            _deleteSprite.spriteName = "btn_red";
            _deleteLabel.color = new Color(173 / 255f, 44 / 255f, 38 / 255f);
        }
        else if (position == 2 && info.postion != 1 && info.postion != 2)
        {
            _deleteSprite.spriteName = "btn_red";
            _deleteLabel.color = new Color(173 / 255f, 44 / 255f, 38 / 255f);
        }
        else
        {
            _deleteSprite.spriteName = "btn_hui";
            _deleteLabel.color = new Color(130 / 255f, 130 / 255f, 130 / 255f);
        }
        // Dragging is on for every row except when both the viewer and the row's member have
        // position 1.
        ItemDrag.isDrag = !(position == 1 && info.postion == 1);
        // The viewer's own row shows its name in green, and other rows use dark brown.
        if (DatabaseManager.PlayerDatabase.Player.uid == info.uid)
        {
            _LabNameP.color = new Color(18 / 255f, 110 / 255f, 40 / 255f);
        }
        else
        {
            _LabNameP.color = new Color(82 / 255f, 25 / 255f, 0 / 255);
        }
    }

    /// <summary>
    /// 清除
    /// </summary>
    public override void Clear()
    {
        // Deactivating the row undoes the SetActive(true) from SetData.
        gameObject.SetActive(false);
        base.Clear();
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    void OnClick()
    {
        if (ItemDrag.Reset())
        {
            ItemDrag.Reset();
        }
    }

    void OnClickCallback(GameObject go)
    {
        if (ItemDrag.Reset())
        {
            ItemDrag.Reset();
        }
    }
    #endregion
}
