/*
 * Drives one pooled row in the equipment shop or suit list. The constructor looks up the row's
 * widgets and hooks the Forge button. SetItemData fills name, level requirement, icon and quality
 * frame from an EquipmentNewConfig. CreatProName then adds one pooled property line per non-zero
 * parameter and resizes the row around them. The isShop, type and protype values captured at
 * construction go to the forge view when the button is clicked, and isShop decides which list view
 * is hidden. ClearData returns the property lines to the pool and unhooks the button.
 */
using Dragon;
using System.Collections.Generic;
using UnityEngine;

public class EquipNewItem
{
	public GameObject gameObject { get; private set; }
    private UISprite bg_down;
    private UISprite bg_pro;
    private UILabel _LabName;
    private UILabel _LabDes;
    private UISprite _SprIcon;
    private UISprite _SprColor;
    private GameObject _BtnEnter;
    private UISprite _SprYes;
    private UIGrid _Grid;
    private int _ProNameSize;
    /// <summary>
    /// Property lines taken from the pool by CreatProName; ClearData returns them and empties the
    /// list.
    /// </summary>
    private List<GameObject> itemList;
    private bool isShop;
    private EquipmentNewConfig config;
    private Transform transfrom;
    int type;
    int protype;

    public EquipNewItem(GameObject go,bool IsShop,int type,int proType)
    {
        gameObject = go;
        isShop = IsShop;
        this.type=type;
        this.protype = proType;
        transfrom = gameObject.transform;
        itemList = new List<GameObject>();
        bg_down = transfrom.Find("bg_down").GetComponent<UISprite>();
        bg_pro = transfrom.Find("bg_pro").GetComponent<UISprite>();
        _LabName = transfrom.Find("Lab_Name").GetComponent<UILabel>();
        _LabDes = transfrom.Find("Lab_Des").GetComponent< UILabel>();
        _SprIcon = transfrom.Find("icon").GetComponent<UISprite>();
        _SprColor = transfrom.Find("icon/color").GetComponent<UISprite>();
        _BtnEnter = transfrom.Find("Btn_Enter").gameObject;
        this._BtnEnter.transform.Find("Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("Forging");
        _SprYes = transfrom.Find("Spr_Yes").GetComponent<UISprite>();
        _Grid = transfrom.Find("ProGrid").GetComponent<UIGrid>();
        // The handler is added with += here and removed with -= in ClearData, so the two calls
        // must stay paired.
        UIEventListener.Get(_BtnEnter).onClick += OnClick;
    }

    /// <param name="config"></param>
    public void SetItemData(EquipmentNewConfig config,int pro =-1)
    {
        this.config = config;
        _LabName.text = LanguageManager.Instance.GetLanguage(config.name.ToString());
        string str = LanguageManager.Instance.GetLanguage(GetTypeWordData(config.type));
        // Built from the localized level prefix, the player level and the localized slot word in
        // brackets; for level 20 and type 6 that is prefix + "20[" + the WEAPON text + "]". The
        // whole string is then looked up in GetLanguage again.
        string data = LanguageManager.Instance.GetLanguage("PLAYER_LEVEL") + config.playerLevel + "[" + str + "]";
        _LabDes.text = LanguageManager.Instance.GetLanguage(data);
        ArtsConfig art = ConfigManager.Instance.GetConfig<ArtsConfig>(config.icon);
        // A missing ArtsConfig leaves the icon sprite unchanged from before.
        if (art!=null)
        {
            _SprIcon.spriteName = art.pathWithName;
        }
        _SprColor.spriteName = SetColor(config.color);
        CreatProName(config,pro);
        IsForging();
    }

    /// <param name="type"></param>
    private string GetTypeWordData(int type)
    {
        // Maps slot types 1 to 6 to a language key; any other value returns null.
        switch (type)
        {
            case 1:
                return "CHEST";
            case 2:
                return "FOOT";
            case 3:
                return "HAND";
            case 4:
                return "HEAD";
            case 5:
                return "SHOULDER";
            case 6:
                return "WEAPON";
        }
        return null;
    }

    private void OnClick(GameObject go)
    {
        // Opens the forge view in Shop or Suit mode with this row's type, property and config,
        // then hides the list view the row belongs to.
        UIManager.Instance.ShowView(ViewsConfig.EquipmentForgeView, isShop ? (int)ForgeViewType.Shop : (int)ForgeViewType.Suit, type, protype, config);
        if (isShop)
        {
            UIManager.Instance.HideView(ViewsConfig.EquipShopView);
        }
        else
        {
            UIManager.Instance.HideView(ViewsConfig.EquipSuitView);
        }
    }

    private void CreatProName(EquipmentNewConfig config,int pro)
    {
         // _base counts the property lines added; every size and position at the end scales with
         // it.
         int _base = 0;
         //宽高
        int getHeight = 24;
        int count = config.parameterInfo.Count;
        UILabel props = null;
        UILabel propValue = null;

        // A singled-out property gets its own line first, prefixed with an NGUI colour tag. Its
        // value is the parameter whose parameterType equals pro; with several matches the last
        // wins, and with none it is 0.
        if (!pro.Equals(-1) && !pro.Equals(0))
        {
            GameObject go = PoolManager.Instance.GetAtPool("View", "ProNameItem", _Grid.transform);
            props = go.GetComponent<UILabel>();
            props.color = Color.white;
            props.text = string.Format("[1e5d16]" + LanguageManager.Instance.GetLanguage(DatabaseManager.EquipmentDatabase.EquipProDic[pro]));

            props = go.transform.Find("ProValue").GetComponent<UILabel>();
            props.color = Color.white;
            int value = 0;
            for (int i = 0; i < config.parameter.Count;i++ )
            {
                if (config.parameterType[i].Equals(pro))
                {
                    value = config.parameter[i];
                }
            }
            props.text = string.Format("[1e5d16]+" + value + "%");
            itemList.Add(go);
            _base += 1;
        }

        // The remaining lines skip the singled-out property, so it is not listed twice, and skip
        // zero values. count comes from parameterInfo, so parameterType and parameter need at
        // least as many entries.
        for (int i = 0; i < count; i++)
        {
            if (!pro.Equals(-1) && pro.Equals(config.parameterType[i]))
            {
                continue;
            }

            if (config.parameter[i].Equals(0))
            {
                continue;
            }
            GameObject go1 = PoolManager.Instance.GetAtPool("View", "ProNameItem", _Grid.transform);
            propValue = go1.GetComponent<UILabel>();
            propValue.text = LanguageManager.Instance.GetLanguage(config.parameterInfo[i]);
            propValue.color = Color.black;
            propValue = go1.transform.Find("ProValue").GetComponent<UILabel>();
            propValue.text = "+"+config.parameter[i]+"%";
            propValue.color = Color.black;
            go1.name = config.id.ToString();
            itemList.Add(go1);
            _base += 1;
        }
        _Grid.Reposition();

        // With 3 lines, bg_pro is 72 high at y = -10, bg_down sits at y = 2, and the collider
        // becomes 602 by 206 centred at y = 48.
        bg_pro.height = _base * getHeight;
        bg_pro.transform.localPosition = new Vector3(0, 20 - _base * 10, 0);
        bg_down.transform.localPosition = new Vector3(0, 80 - _base * 26, 0);
        gameObject.GetComponent<BoxCollider>().size = new Vector3(602, 128 + _base*(getHeight+2), 0);
        gameObject.GetComponent<BoxCollider>().center = new Vector3(0,12+_base * getHeight * 0.5f, 0);
    }

    public void ClearData()
    {
        // Returns every line to the "ProNameItem" pool before unhooking the button and emptying
        // the list.
        for (int i = 0; i < itemList.Count;i++)
        {
            PoolManager.Instance.AddToPool("ProNameItem", itemList[i]);
        }
        UIEventListener.Get(_BtnEnter).onClick -= OnClick;
        itemList.Clear();
    }



    /// <summary>
    /// 是否锻造
    /// </summary>
    private void IsForging()
    {
        _SprYes.gameObject.SetActive(false);
    }

    /// <summary>
    /// 根据品质改变图片
    /// </summary>
    /// <param name="i"></param>
    /// <returns></returns>
    private string SetColor(int i)
    {
        switch (i)
        {
            case 1:
                return "good_bg_grn";
            case 2:
                return "good_bg_blu";
            case 3:
                return "good_bg_pur";
            case 4:
                return "good_bg_org";
            case 5:
                return "good_bg_red";
        }
        return null;
    }
}
