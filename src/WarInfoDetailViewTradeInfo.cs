/*
 * Scroll list row for one trade record, showing the player name, the event type text and up to
 * four resource slots. TradeResource wraps one slot's object, icon sprite and two labels, and the
 * row caches four of them in Awake. SetData hides all slots, then fills them in order with only
 * the resources whose amount is positive, so the shown slots stay packed at the front.
 */
using UnityEngine;

/// <summary>
/// Handles to one resource slot, found under trans by path, with Lbl_Title and Lbl_Value as its
/// children.
/// </summary>
public struct TradeResource
{
    private GameObject go;
    private Transform transItem;
    private UISprite img;
    private UILabel Lbl_Title;
    private UILabel Lbl_Value;

    public TradeResource(string path, Transform trans)
    {
        transItem = trans.Find(path);

        go = transItem.gameObject;

        img = go.GetComponent<UISprite>();

        Lbl_Title = trans.Find(path + "/Lbl_Title").GetComponent<UILabel>();
        Lbl_Value = trans.Find(path + "/Lbl_Value").GetComponent<UILabel>();
    }

    public void Hide()
    {
        go.SetActive(false);
    }

    public void SetValue(int value, string title, string spriteName)
    {
        // Values of zero or less leave the slot as it was, so callers hide it first.
        if (value > 0)
        {
            go.SetActive(true);

            Lbl_Title.text = title;
            img.spriteName = spriteName;
            string str = MathUtil.SetDiamondNum(value);
            Lbl_Value.text = str;
        }
    }
}

public class WarInfoDetailViewTradeInfo : ScrollItem
{
    private TradeInfoConfig config;

    private Transform trans;

    private UIWidget widget;

    private UILabel Lbl_PlayerName;
    private UILabel Lbl_TradeStyle;

    private TradeResource resource1;
    private TradeResource resource2;
    private TradeResource resource3;
    private TradeResource resource4;

    private TradeResource[] tradeResourceArray;

    private void Awake()
    {
        trans = transform;

        widget = GetComponent<UIWidget>();

        Lbl_PlayerName = trans.Find("Lbl_PlayerName").GetComponent<UILabel>();
        Lbl_TradeStyle = trans.Find("Lbl_TradeStyle").GetComponent<UILabel>();

        resource1 = new TradeResource("Rource1", trans);
        resource2 = new TradeResource("Rource2", trans);
        resource3 = new TradeResource("Rource3", trans);
        resource4 = new TradeResource("Rource4", trans);

        // The array holds struct copies, but each copy refers to the same GameObject and labels,
        // so Hide on resource1 and SetValue on tradeResourceArray[0] act on the same slot.
        tradeResourceArray = new TradeResource [] { resource1, resource2, resource3, resource4 };
    }

    public override void SetData(ScrollData data)
    {
        gameObject.SetActive(true);

        config = data.data as TradeInfoConfig;

        resource1.Hide();
        resource2.Hide();
        resource3.Hide();
        resource4.Hide();

        // Row height is taken from each record's config.
        widget.height = config.height;

        // A nickname of "0" is shown as the CofCTitle text instead of a player name.
        if (config.info.nikeName == "0")
        {
            Lbl_PlayerName.text = LanguageManager.Instance.GetLanguage("CofCTitle");
        }
        else
        {
            Lbl_PlayerName.text = config.info.nikeName;
        }

        Lbl_TradeStyle.text = GetEventType(config.info.type);

        // x is the next free slot: gold 0, wood 50, stone 0 and steel 20 put wood in slot 0 and
        // steel in slot 1. Steel is checked last, so it does not advance x.
        int x = 0;

        if(config.info.gold > 0)
        {
            tradeResourceArray[x].SetValue(config.info.gold, LanguageManager.Instance.GetLanguage("GOLD"), "Icon_JinBi");
            x++;
        }

        if (config.info.wood > 0)
        {
            tradeResourceArray[x].SetValue(config.info.wood, LanguageManager.Instance.GetLanguage("WOOD"), "Icon_MuTou");
            x++;
        }

        if (config.info.stone > 0)
        {
            tradeResourceArray[x].SetValue(config.info.stone, LanguageManager.Instance.GetLanguage("STONE"), "Icon_ShiTou");
            x++;
        }

        if (config.info.steel > 0)
        {
            tradeResourceArray[x].SetValue(config.info.steel, LanguageManager.Instance.GetLanguage("IRON"), "Icon_JinShu");
        }
    }

    public override void Clear()
    {
        gameObject.SetActive(false);

        base.Clear();
    }

    public override void Dispose()
    {
        config = null;

        base.Dispose();
    }

    /// <summary>
    /// Types other than the four cases give an empty string.
    /// </summary>
    private string GetEventType(TradeEventType type)
    {
        string str = string.Empty;

        switch (type)
        {
            case TradeEventType.Success:
                str = LanguageManager.Instance.GetLanguage("MarketState0");
                break;
            case TradeEventType.Add:
                str = LanguageManager.Instance.GetLanguage("MarketState3");
                break;
            case TradeEventType.Fail:
                str = LanguageManager.Instance.GetLanguage("MarketState1");
                break;
            case TradeEventType.Reduce:
                str = LanguageManager.Instance.GetLanguage("MarketState2");
                break;
        }

        return str;
    }
}
