/*
 * Fills one row of a scrollable city list from a MarketCityData entry and sends taps on it to the
 * market database, the lord info query or the business man view. Awake caches the child widgets
 * and hooks the clicks, SetData fills and shows the row, and Clear empties and hides it so the row
 * can be reused. The state mark, the position text and the select handling all depend on the
 * city's slot in the market database's target list, read through GetCityIndex.
 */
using UnityEngine;

public class MarketSelectCityItem : ScrollItem
{
    private GameObject mGameObject;
    private UISprite stateSp;
    private GameObject playerIconObj;
    private Transform playerIconTf;
    private UISprite playerIconSp;
    private UILabel nameLab;
    private UILabel posLab;
    private GameObject businessManObj;
    private UISprite businessManIconTex;
    private UILabel numLab;
    
    /// <summary>
    /// SetData sets this and Clear nulls it; every click handler returns at once while it is null.
    /// </summary>
    private MarketCityData mData;
    private GameObject get;
    
    private void Awake()
    {
        mGameObject = gameObject;
        
        var tf = transform;
        stateSp = tf.Find("State").GetComponent<UISprite>();
        playerIconTf = tf.Find("Player/Icon");
        playerIconObj = playerIconTf.gameObject;
        playerIconSp = playerIconObj.GetComponent<UISprite>();
        nameLab = tf.Find("Name").GetComponent<UILabel>();
        posLab = tf.Find("Position").GetComponent<UILabel>();
        businessManObj = tf.Find("BusinessMan").gameObject;
        businessManIconTex = tf.Find("BusinessMan/Icon").GetComponent<UISprite>();
        numLab = tf.Find("Num").GetComponent<UILabel>();
        
        var lab = tf.Find("Title").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("BasicIncomeTitle");
        
        get = tf.Find("BusinessMan/Get").gameObject;
        lab = tf.Find("BusinessMan/Get/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("BussinessManGet");
        
        var btn = tf.Find("Select").gameObject;
        UIEventListener.Get(btn).onClick = OnClickSelect;
        btn = tf.Find("Player").gameObject;
        UIEventListener.Get(btn).onClick = OnClickPlayer;
        UIEventListener.Get(businessManObj).onClick = OnClickBusinessMan;
    }
    
    public override void SetData(ScrollData data)
    {
        mData = (MarketCityData)data.data;
        
        // A non-negative result is the city's slot in the target list, and a negative one means
        // the city is not a target. The same value drives both the state mark and the position
        // text below.
        var targetIndex = DatabaseManager.MarketDatabase.GetCityIndex(mData.id);
        SetSelect(targetIndex);
        
        // Id 0 gets the fixed admin icon, a localized title and no business man. OnClickPlayer
        // also skips it, since that handler ignores ids of 0 or below.
        if (mData.id == 0)
        {
            playerIconSp.enabled = true;
            playerIconSp.spriteName = "admin";
            businessManObj.SetActive(false);
            nameLab.text = LanguageManager.Instance.GetLanguage("CofCTitle");
        }
        else
        {
            playerIconSp.enabled = false;
            
            GameUtils.SetHead(mData.icon, mData.id, playerIconObj, 100, false, 0, 0, false);
            nameLab.text = mData.name;
            
            // A businessManId of 0 hides the business man block. Otherwise the icon comes from the
            // market config through ArtsConfig, and the previous sprite is kept if either lookup
            // returns null. The Get badge follows IsBusinessMan.
            if (mData.businessManId == 0)
            {
                businessManObj.SetActive(false);
            }
            else
            {
                var config = DatabaseManager.MarketDatabase.GetMarketConfig(mData.businessManId);
                if (config != null)
                {
                    var artConfig = ConfigManager.Instance.GetConfig<ArtsConfig>(config.icon);
                    if (artConfig != null)
                    {
                        businessManIconTex.spriteName = artConfig.pathWithName;
                    }
                }
                businessManObj.SetActive(true);
                if (DatabaseManager.MarketDatabase.IsBusinessMan(mData.businessManId))
                {
                    get.SetActive(true);
                }
                else
                {
                    get.SetActive(false);
                }
            }
        }
        
        numLab.text = MathUtil.ResourceCountConversion((long)mData.money);
        // Slots are shown counted from one, so slot 0 formats MarketTargetNo with 1. Cities that
        // are not targets show their trade distance, computed from posX and posY, instead.
        if (targetIndex >= 0)
        {
            posLab.text = string.Format(LanguageManager.Instance.GetLanguage("MarketTargetNo"), targetIndex + 1);
        }
        else
        {
            var distance = DatabaseManager.MarketDatabase.GetTradeDistance(mData.posX, mData.posY);
            posLab.text = string.Format(LanguageManager.Instance.GetLanguage("MarketSelectCityDistance"), distance);
        }
        
        mGameObject.SetActive(true);
    }
    
    public override void Clear()
    {
        mData = null;
        // A CommonHeadItem child under the icon, if there is one, goes back to the pool under that
        // name. The row then stays hidden until SetData shows it again.
        var child = playerIconTf.Find("CommonHeadItem");
        if (child != null)
        {
            PoolManager.Instance.AddToPool("CommonHeadItem", child.gameObject);
        }
        mGameObject.SetActive(false);
    }
    
    private void SetSelect(int index)
    {
        // A target city gets the ico_right mark, drawn from the NCommon atlas when its slot equals
        // the database's current targetIndex and from NCommonGrey otherwise. Any other city gets
        // an empty sprite name and keeps its atlas.
        stateSp.spriteName = index >= 0 ? "ico_right" : string.Empty;
        
        if (index >= 0)
        {
            stateSp.atlas = ResourceManager.instance.GetAtlas("NCommon",
                DatabaseManager.MarketDatabase.targetIndex == index ? "NCommon" 
                                   : "NCommonGrey");
        }
    }
    
    #region event
    
    private void OnClickSelect(GameObject obj)
    {
        if (mData == null)
        {
            return;
        }
        
        var targetIndex = DatabaseManager.MarketDatabase.GetCityIndex(mData.id);
        var index = DatabaseManager.MarketDatabase.targetIndex;
        // A target city passes through only when its slot is the current targetIndex; taps on the
        // other target cities are ignored. A city outside the target list always reaches
        // SelectCity.
        if (targetIndex >= 0 && targetIndex != index)
        {
            return;
        }
        
        DatabaseManager.MarketDatabase.SelectCity(mData.id);
    }
    
    private void OnClickPlayer(GameObject obj)
    {
        if (mData == null || mData.id <= 0)
        {
            return;
        }
        
        Client.Instance.ClientSender.SendQueryLordInfo(mData.id, string.Empty);
    }
    
    private void OnClickBusinessMan(GameObject obj)
    {
        if (mData == null)
        {
            return;
        }
        
        UIManager.Instance.ShowView("MarketBusinessManInfoView", mData.businessManId);
    }
    
    #endregion
}
