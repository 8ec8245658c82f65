/*
 * Shows one merchant card inside a scroll row. SetItem fills the name, portrait and skill icon
 * from the merchant's MarketConfig. It then picks one of three panels by comparing the config id
 * with the shared market data: Free with a countdown, Hired with a countdown, or Purchase with the
 * price. Icon, background state, atlas and skill sprite names are cached in fields so a click can
 * forward them, with the config, as message 8045. Clear drops that cached state when the row is
 * recycled.
 */
using UnityEngine;

public class BusinessManItem : MonoBehaviour
{
    private GameObject go;
    private Transform tf;

    /// <summary>
    /// Merchant last passed to SetItem; its durationTimer supplies the countdown shown on the Hired
    /// or Free panel.
    /// </summary>
    private BussinessMan man;
    private MarketConfig config;

    /// <summary>
    /// Sprite names cached by SetItem and sent unchanged by OnclickDetail, so the detail panel
    /// shows the same images as the card.
    /// </summary>
    private string iconName;
    private string stateName;
    private string atlasName;
    private string skillName;

    private UILabel Lbl_Name;
    private UISprite Tex_Icon;
    private UISprite Img_Skill;

    private GameObject Hired;
    private GameObject Free;
    private GameObject Purchase;

    private UILabel Lbl_HireTitle;
    private UILabel Lbl_HireValue;

    private UILabel Lbl_FreeTitle;
    private UILabel Lbl_FreeValue;

    private UILabel Lbl_Value;

    private int durationTimer;

    /// <summary>
    /// Widgets are found by fixed child paths, so renaming a child in the prefab makes Find return
    /// null and the GetComponent call throw. The two title labels are localized once here because
    /// their text does not depend on the merchant.
    /// </summary>
    private void Awake()
    {
        tf = transform;
        go = gameObject;

        // A click anywhere on the card opens the detail panel through OnclickDetail.
        UIEventListener.Get(go).onClick = OnclickDetail;

        Lbl_Name = tf.Find("Lbl_Name").GetComponent<UILabel>();

        Tex_Icon = tf.Find("Tex_Icon").GetComponent<UISprite>();
        Img_Skill = tf.Find("SkillState/Img_Skill").GetComponent<UISprite>();

        Hired = tf.Find("Hired").gameObject;
        Free = tf.Find("Free").gameObject;
        Purchase = tf.Find("Purchase").gameObject;

        Lbl_HireTitle = tf.Find("Hired/Lbl_HireTitle").GetComponent<UILabel>();
        Lbl_HireTitle.text = LanguageManager.Instance.GetLanguage("INVITE_JOIN_SENDED"); 
        Lbl_HireValue = tf.Find("Hired/Lbl_HireValue").GetComponent<UILabel>();

        Lbl_FreeTitle = tf.Find("Free/Lbl_FreeTitle").GetComponent<UILabel>();
        Lbl_FreeTitle.text = LanguageManager.Instance.GetLanguage("MarketBusinessManWeek2");
        Lbl_FreeValue = tf.Find("Free/Lbl_FreeValue").GetComponent<UILabel>();

        Lbl_Value = tf.Find("Purchase/Lbl_Value").GetComponent<UILabel>();
    }

    /// <summary>
    /// 设置
    /// </summary>
    public void SetItem(BussinessMan man)
    {
        // A null merchant hides the card; MarketBusinessManView passes null for the empty slots of
        // a last row holding fewer than three merchants.
        if (null == man) { go.SetActive(false); return; }
        this.man = man;
        config = man.config;

        go.SetActive(true);

        // All three state panels are hidden first, so only the one chosen below shows when the
        // card is reused for another merchant.
        Hired.SetActive(false);
        Free.SetActive(false);
        Purchase.SetActive(false);

        Lbl_Name.text = LanguageManager.Instance.GetLanguage(config.name.ToString());
        // The portrait sprite and iconName are set only when an ArtsConfig exists for config.res;
        // otherwise they are not touched.
        ArtsConfig arts = ConfigManager.Instance.GetConfig<ArtsConfig>(config.res);
        if (null != arts)
        {
            Tex_Icon.atlas = ResourceManager.instance.GetAtlas("TradeMap", "TradeMap");
            Tex_Icon.spriteName = arts.pathWithName;
            iconName = arts.pathWithName;
        }

        // Maps the config id to a skill icon: ids 1 to 4 use the NIcon atlas, ids 5 to 9 use
        // NMain4, and any other id leaves the skill icon and cached names unchanged.
        switch (config.id)
        {
            case 1:
                Img_Skill.atlas = ResourceManager.instance.GetAtlas("NIcon", "NIcon");
                Img_Skill.spriteName = "Icon_JinBi";

                atlasName = "NIcon";
                skillName = "Icon_JinBi";
                break;
            case 2:
                Img_Skill.atlas = ResourceManager.instance.GetAtlas("NIcon", "NIcon");
                Img_Skill.spriteName = "Icon_MuTou";

                atlasName = "NIcon";
                skillName = "Icon_MuTou";
                break;
            case 3:
                Img_Skill.atlas = ResourceManager.instance.GetAtlas("NIcon", "NIcon");
                Img_Skill.spriteName = "Icon_ShiTou";

                atlasName = "NIcon";
                skillName = "Icon_ShiTou";
                break;
            case 4:
                Img_Skill.atlas = ResourceManager.instance.GetAtlas("NIcon", "NIcon");
                Img_Skill.spriteName = "Icon_JinShu";

                atlasName = "NIcon";
                skillName = "Icon_JinShu";
                break;
            case 5:
                Img_Skill.atlas = ResourceManager.instance.GetAtlas("NMain4", "NMain4");
                Img_Skill.spriteName = "ico_mianchuqiangjie";

                atlasName = "NMain4";
                skillName = "ico_mianchuqiangjie";
                break;
            case 6:
                Img_Skill.atlas = ResourceManager.instance.GetAtlas("NMain4", "NMain4");
                Img_Skill.spriteName = "ico_shouyizengjia";

                atlasName = "NMain4";
                skillName = "ico_shouyizengjia";
                break;
            case 7:
                Img_Skill.atlas = ResourceManager.instance.GetAtlas("NMain4", "NMain4");
                Img_Skill.spriteName = "ico_shouyizengjia";

                atlasName = "NMain4";
                skillName = "ico_shouyizengjia";
                break;
            case 8:
                Img_Skill.atlas = ResourceManager.instance.GetAtlas("NMain4", "NMain4");
                Img_Skill.spriteName = "ico_shouyizengjia";

                atlasName = "NMain4";
                skillName = "ico_shouyizengjia";
                break;
            case 9:
                Img_Skill.atlas = ResourceManager.instance.GetAtlas("NMain4", "NMain4");
                Img_Skill.spriteName = "ico_yidongsudu";

                atlasName = "NMain4";
                skillName = "ico_yidongsudu";
                break;
        }

        // The state is tested in priority order: active trader, then hired, then not owned. For
        // example, with nTrader 3 and tTraderList [2, 5], id 3 shows Free, id 5 shows Hired and id
        // 7 shows Purchase. With no market data, none of the three panels shows.
        Dragon.UserMarketInfoRes data = DatabaseManager.MarketDatabase.MarketData;
        if (null != data)
        {
            if (data.nTrader == config.id)
            {//当前商人
                stateName = "tradeyellow1";
                SetFree(man.durationTimer);
            }
            else if (data.tTraderList.IndexOf(config.id) >= 0)
            {//已招募商人
                stateName = "tradegreen1";
                SetHire(man.durationTimer);
            }
            else
            {//未购买商人
                stateName = "tradeblue1";
                SetPurchase(config.expend.ToString());
            }
        }
    }
    /// <summary>
    /// 招募商人
    /// </summary>
    private void SetHire(int time)
    {
        // A positive time shows the formatted remaining seconds. Zero asks the server for fresh
        // trader info instead of updating the label. A negative time leaves the label as it was.
        Hired.SetActive(true);
        if (time > 0)
        {
            Lbl_HireValue.text = TimerUtil.SecondsToFormatTime(time);
        }
        else if (time == 0)
        {
            Client.Instance.ClientSender.UserMarketTraderInfo();
        }
    }
    /// <summary>
    /// 设置使用商人
    /// </summary>
    private void SetFree(int time)
    {
        // Uses the same countdown rules as SetHire, applied to the Free panel of the active
        // trader.
        Free.SetActive(true);
        if (time > 0)
        {
            Lbl_FreeValue.text = TimerUtil.SecondsToFormatTime(time);
        }
        else if (time == 0)
        {
            Client.Instance.ClientSender.UserMarketTraderInfo();
        }
    }
    /// <summary>
    /// 设置购买
    /// </summary>
    private void SetPurchase(string price)
    {
        Purchase.SetActive(true);
        Lbl_Value.text = price;
    }
    /// <summary>
    /// 清理
    /// </summary>
    public void Clear()
    {
        // Resets only the cached data; the widgets keep their content until the next SetItem.
        config = null;
        man = null;

        iconName = null;
        stateName = null;
        atlasName = null;
        skillName = null;
    }
    #region 事件
    /// <summary>
    /// 详情
    /// </summary>
    private void OnclickDetail(GameObject go)
    {
        // MarketBusinessManView handles message 8045 by casting these five arguments in this order
        // into SetPanel, so the order and types must stay in step with it.
        Message.instance.Send(8045, this.config, iconName, stateName, atlasName, skillName);
    }
    #endregion
}
