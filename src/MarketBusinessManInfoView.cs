/*
 * Popup that shows one merchant's full portrait, name and description for the market config id
 * passed as the first Enable argument. The background is coloured by the same current, hired or
 * unowned test the merchant cards use. Tapping the mask hides the view, and Dormancy drops the
 * portrait texture.
 */
using UnityEngine;
using System;

[UIAttribute(Layer = UILayer.Pupop, IsFull = false)]
public class MarketBusinessManInfoView : View
{
    private UITexture bodyTex;
    private UILabel nameLab;
    private UILabel descLab;
    private UISprite Bg;
    private UISprite BgFrame;

    protected override void Start()
    {
        UILabel titleLab = GetChild("Center/Title/Label").GetComponent<UILabel>();
        titleLab.text = LanguageManager.Instance.GetLanguage("MarketBusinessManInfo");

        bodyTex = GetChild("Center/BusinessMan/Body").GetComponent<UITexture>();
        nameLab = GetChild("Center/BusinessMan/Name").GetComponent<UILabel>();
        descLab = GetChild("Center/BusinessMan/Desc").GetComponent<UILabel>();
        Bg = GetChild("Center/BusinessMan/Bg").GetComponent<UISprite>();
        BgFrame = GetChild("Center/BusinessMan/BgFrame").GetComponent<UISprite>();

        GameObject go = GetChild("Center/Mask");
        UIEventListener.Get(go).onClick = OnClickBack;
    }

    protected override void Enable(params object[] data)
    {
        // data[0] must be a boxed int; any other type makes the cast throw.
        SetData((int)data[0]);
    }

    protected override void Dormancy()
    {
        // Clears the portrait reference while the view is inactive; SetData loads it again on the
        // next Enable.
        bodyTex.mainTexture = null;
    }

    private void SetData(int id)
    {
        MarketConfig config = DatabaseManager.MarketDatabase.GetMarketConfig(id);
        if (null != config)
        {
            // The config's res must have an ArtsConfig, since arts is used without a null check.
            ArtsConfig arts = ConfigManager.Instance.GetConfig<ArtsConfig>(config.res);
            bodyTex.mainTexture = ResourceManager.instance.GetABResource("NTexRole", arts.pathWithName) as Texture;

            nameLab.text = LanguageManager.Instance.GetLanguage(config.name.ToString());
            descLab.text = LanguageManager.Instance.GetLanguage(config.desc.ToString());

            Dragon.UserMarketInfoRes data = DatabaseManager.MarketDatabase.MarketData;
            if (null != data)
            {
                // Bg and BgFrame always get a matching pair of sprites. With no market data, both
                // keep the sprites they already had.
                if (data.nTrader == id)
                {//当前商人
                    Bg.spriteName = "tradeyellow1";
                    BgFrame.spriteName = "tradeyellow_di";
                }
                else if (data.tTraderList.IndexOf(id) >= 0)
                {//已招募商人
                    Bg.spriteName = "tradegreen1";
                    BgFrame.spriteName = "tradegreen_di";
                }
                else
                {//未购买商人
                    Bg.spriteName = "tradeblue1";
                    BgFrame.spriteName = "tradeblue_di";
                }
            }
        }
    }

    private void OnClickBack(GameObject obj)
    {
        // Hides the popup by its view name, which must match the class name registered with
        // UIManager.
        UIManager.Instance.HideView("MarketBusinessManInfoView");
    }
}
