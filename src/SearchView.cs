/*
 * Drives the map search panel. The player picks a target icon, chooses a level with the slider,
 * the +/- buttons or text input, and sends a search request. Icons 1–5 sit in Grid1, the resource
 * tab, where isShowFrist is true; icons 6–10 sit in Grid2, the enemy tab. Each icon maps to a
 * SubType and a maximum level (_mAllCount) read from JSON parameters in Start. Chosen levels are
 * stored in PlayerPrefs under keys built from player uid, tab and icon, and the last tapped icon
 * under its own key, so GetLastMsg and the tab callbacks can restore them. Enable also registers
 * guide targets, subscribes to the free-count and buy messages, and plays a slide-in tween chosen
 * from the screen height.
 */
using UnityEngine;
using System.Collections.Generic;
using static Debuger;
using MiniJSON;

[UIAttribute(Layer = UILayer.Secondary)]
public class SearchView : View, IMessage 
{
	UIScrollView _mScrollView;
	UIGrid _mUiGrid;

    UILabel _mLeveLabel;
    UILabel _mLastUseCountLabel;
    UILabel _mCountLabel;
    UISlider _mSlider;
    UIInput _mInput;
    UILabel _mSearchLabel;
    GameObject go;
    GameObject color;
    List<GameObject> colorList;

	UILabel _mAllCountLabel;
    

	GameObject _mSearchBtn;
	GameObject _mAddBtn;
	GameObject _mCutBtn;
    GameObject _mBackBtn;
    /// <summary>
    /// Upper bound for the level. The slider value is level divided by this, and the SelectNum
    /// setter clamps to 1 through this value.
    /// </summary>
    int _mAllCount;
    int MapSearchResCount;
    int MapSearchDiamondCount;
    int MapSearchMonster;

	protected int _mSelectNum;
	/// <summary>
	/// The setter clamps into 1.._mAllCount; with a maximum of 20, setting 25 stores 20 and setting
	/// 0 stores 1. Writes to _mSelectNum directly skip the clamp.
	/// </summary>
	protected int SelectNum{

		set{
			_mSelectNum = Mathf.Clamp(value, 1, _mAllCount);
		}
		get{return _mSelectNum;}
	}

    /// <summary>
    /// Subtype sent with the request. Icons 1–5 map to 102, 103, 104, 101 and 100; icons 6–10 map
    /// to the icon number minus 5.
    /// </summary>
    int SubType = 1;
    /// <summary>
    /// Remaining search count, taken from the Enable data or from MAP_SEARCH_FREE_NUM. The value -1
    /// hides the count label and, like any positive value, lets a search go through.
    /// </summary>
    int lastUseCount;
    int Diamond;
    /// <summary>
    /// True while the resource tab is shown. It also supplies the "0"/"1" part of the PlayerPrefs
    /// key, so it must be set before a level is read or saved.
    /// </summary>
    bool isShowFrist = true;
    /// <summary>
    /// Icon number 1–10 last tapped; it is persisted under the uid_lastOnClick key.
    /// </summary>
    int lastOnClickItem;
    /// <summary>
    /// Level the slider is restored to. ShowBtn turns 1 into 0 so the slider rests at its left end.
    /// </summary>
    int lastOnClickLevel;
    GameObject Btn_Resource;
    GameObject Btn_Enemy;
    GameObject grid1;
    GameObject grid2;
    UILabel Lab_Resource;
    UILabel Lab_Enemy;
    List<UISprite> sprList;

    /// <summary>
    /// Icon whose level SearchBtnCallBack saves; Dormancy resets it to 1.
    /// </summary>
    int OnClickIcon = 1;
    /// <summary>
    /// Remembered icon per tab, defaulting to 1 for resources and 6 for enemies; these are used
    /// when switching tabs.
    /// </summary>
    int index_Min = 1;
    int index_Max = 6;
    DragonCliffDatabase database;
    GameObject Container;

    TweenPosition tweenPosition;

    protected override void Enable(params object[] data)
    {
        GuideManager.instance.Add((int)CheckPoint.Operation_Search_Obtain_Button_Move,Container);
        GuideManager.instance.Add((int)CheckPoint.Operation_Search_Type_Button_Click,Btn_Resource);

        GameObject goSearchIcon = GetChild("Bottom/Bg/Grid1/1").gameObject;
        GuideManager.instance.Add((int)CheckPoint.Operation_Search_Icon_Button_Click, goSearchIcon);
        GuideManager.instance.Add((int)CheckPoint.Operation_Search_Add_Button_Click, _mAddBtn);
        GuideManager.instance.Add((int)CheckPoint.Operation_Search_Button_Click, _mSearchBtn);

        database = DatabaseManager.DragonCliffDatabase;
        Message.instance.Add((int)MessageID.MAP_SEARCH_FREE_NUM, this);
        Message.instance.Add((int)MessageID.MAP_SEARCH_BUY_CONDITON, this);
        // The value is parsed through ToString, so any argument whose text is an integer works.
        if (data.Length > 0)
        {
            lastUseCount = int.Parse(data[0].ToString());
            SetLastSearchCount(lastUseCount);
        }
        GetLastMsg();
        // With no searches left, the guide step is skipped.
        if (lastUseCount == 0)
        {
            GuideManager.instance.Skip();
        }

        tweenPosition.ResetToBeginning();
        // The tween path depends on how much taller the device is than the design height. A
        // difference of 105 slides from -900 to -533. A difference of exactly 150 or 100 falls
        // through to the default path, ending at -486.
        int height = GameMain.deviceHeight - GameMain.designHeight;
        if (height > 150)
        {
            tweenPosition.@from = new Vector3(0, -1200, 0);
            tweenPosition.to = new Vector3(0, -571, 0);
        }
        else if (height > 100 && height < 110)
        {
            tweenPosition.@from = new Vector3(0, -900, 0);
            tweenPosition.to = new Vector3(0, -533, 0);
        }
        else if (height < 0)
        {
            tweenPosition.@from = new Vector3(0, -900, 0);
            tweenPosition.to = new Vector3(0, -433, 0);
        }
        else
        {

            tweenPosition.@from = new Vector3(0, -900, 0);
            tweenPosition.to = new Vector3(0, -486, 0);
        }
        tweenPosition.PlayForward();
        // Opens on the resource tab. The icon restored by GetLastMsg is first stored as index_Min
        // or index_Max, so switching to that icon's tab reselects it.
        Btn_ResourceCallBack();
       
    }

    void SetLastSearchCount(int lastCount)
    {
        // Formats the lastUseCount field rather than the parameter; both callers assign the field
        // before calling.
        if (lastCount == -1)
        {
           _mLastUseCountLabel.gameObject.SetActive(false);
        }
        else
        {
           _mLastUseCountLabel.gameObject.SetActive(true);
           _mLastUseCountLabel.text = string.Format(LanguageManager.Instance.GetLanguage("LastUseCountLabel"), lastUseCount);
        }
    }

    void GetLastMsg()
    {
        // A SubType above 6 can only come from icons 1–5 (100–104), so it selects the resource
        // tab; enemy subtypes 1–5 select the enemy tab. isShowFrist is set before the level is
        // read, so the matching tab's key is used.
        lastOnClickItem = GetLastOnClickItem();
        OnClickIcon = lastOnClickItem;
        SetSubType(lastOnClickItem);
        if (SubType > 6)
        {
            isShowFrist = true;

        }
        else
        {
            isShowFrist = false;
        }

        _mCountLabel.text = GetPlayerPrefs(lastOnClickItem).ToString();
        _mSelectNum = GetPlayerPrefs(lastOnClickItem);
        ResetSliderValue(GetPlayerPrefs(lastOnClickItem));
        ShowBtn();
        int value = 1;
        value = GetPlayerPrefs(lastOnClickItem);
        // A stored 0 (never saved) shows "1" and puts the slider at 0. A stored 7 shows "7" and
        // sets the slider to 7/_mAllCount.
        value = value == 0 ? 1 : value;
        _mCountLabel.text = value.ToString();
        value = value == 1 ? 0 : value;
        ResetSliderValue(value);
    }

	protected override void Start ()
	{
        colorList = new List<GameObject>();
        sprList = new List<UISprite>();

        _mInput = GetChild("Bottom/Bg/Slider_Bar/Inp_Value").GetComponent<UIInput>();
        _mLeveLabel = GetChild("Bottom/Bg/Lab_level").GetComponent<UILabel>();
        _mLastUseCountLabel = GetChild("Bottom/Bg/Lab_LastUseCount").GetComponent<UILabel>();
        _mSearchLabel = GetChild("Bottom/Bg/Btn_Search/Lab_search").GetComponent<UILabel>();
        _mCountLabel = GetChild("Bottom/Bg/Slider_Bar/Inp_Value/Lab_Value").GetComponent<UILabel>();
        _mAllCountLabel = GetChild("Bottom/Bg/Slider_Bar/Inp_Value/Lab_Value2").GetComponent<UILabel>();
        _mSlider = GetChild("Bottom/Bg/Slider_Bar").GetComponent<UISlider>();
        tweenPosition = GetChild("Bottom").GetComponent<TweenPosition>();

        _mSearchBtn = GetChild("Bottom/Bg/Btn_Search").gameObject;
        _mAddBtn = GetChild("Bottom/Bg/Slider_Bar/Btn_Add").gameObject;
        _mCutBtn = GetChild("Bottom/Bg/Slider_Bar/Btn_Cut").gameObject;
        
        Btn_Resource = GetChild("Bottom/Btn_Resource").gameObject;
        Btn_Enemy = GetChild("Bottom/Btn_Enemy").gameObject;
        grid1 = GetChild("Bottom/Bg/Grid1").gameObject;
        grid2 = GetChild("Bottom/Bg/Grid2").gameObject;
        Container = GetChild("Bottom/Bg/Container").gameObject;
        Lab_Resource = GetChild("Bottom/Btn_Resource/Label").GetComponent<UILabel>();
        Lab_Enemy = GetChild("Bottom/Btn_Enemy/Label").GetComponent<UILabel>();

        Lab_Resource.text = LanguageManager.Instance.GetLanguage("Resources");
        Lab_Enemy.text = LanguageManager.Instance.GetLanguage("Enemys");
        _mBackBtn = GetChild("Center/Mask").gameObject;

        // Icons 1–5 fill colorList indices 0–4 and icons 6–10 fill indices 5–9, so an icon number
        // minus 1 is its highlight index.
        for (int i = 1; i < 6; i++)
        {
            go = GetChild("Bottom/Bg/Grid1/" + i).gameObject;
            color = GetChild("Bottom/Bg/Grid1/" + i + "/color").gameObject;
            colorList.Add(color);
            color.gameObject.SetActive(false);
            UIEventListener.Get(go).onClick = IconBtnCallBack;
        }

        for (int i = 6; i < 11; i++)
        {
            go = GetChild("Bottom/Bg/Grid2/" + i).gameObject;
            color = GetChild("Bottom/Bg/Grid2/" + i + "/color").gameObject;
            colorList.Add(color);
            color.gameObject.SetActive(false);
            UIEventListener.Get(go).onClick = IconBtnCallBack;
        }

        sprList.Add(GetChild("Bottom/Btn_Resource/Sprite").GetComponent<UISprite>());
        sprList.Add(GetChild("Bottom/Btn_Enemy/Sprite").GetComponent<UISprite>());

		UIEventListener.Get(_mSearchBtn).onClick = SearchBtnCallBack;
		UIEventListener.Get(_mAddBtn).onClick = OnClickChangeVaule;
		UIEventListener.Get(_mCutBtn).onClick = OnClickChangeVaule;
		UIEventListener.Get(_mBackBtn).onClick = OnClickBack;
        UIEventListener.Get(Btn_Resource).onClick = Btn_ResourceCallBack;
        UIEventListener.Get(Btn_Enemy).onClick = Btn_EnemyCallBack;
        UIEventListener.Get(Container).onClick = ContainerCallBack;


        _mSearchLabel.text = LanguageManager.Instance.GetLanguage("SEARCH");
        _mLeveLabel.text = LanguageManager.Instance.GetLanguage("LEVEL");
        _mSlider.onChange.Add(new EventDelegate(OnSliderChangeVaule));
        EventDelegate.Add(_mInput.onSubmit, OnInputChangeVaule);

        // Each parameter is a JSON array whose last element is taken as a maximum level. The three
        // arrays supply the maximum for resource icons, for the diamond icon (SubType 100) and for
        // enemy icons.
        string parameter = LanguageManager.Instance.GetParameter("MapSearchRes");
        List<object> list = (List<object>)Json.Deserialize(parameter);
        MapSearchResCount = int.Parse(list[list.Count - 1].ToString());
        parameter = LanguageManager.Instance.GetParameter("MapSearchDiamond");
        list = (List<object>)Json.Deserialize(parameter);
        MapSearchDiamondCount = int.Parse(list[list.Count - 1].ToString());
        parameter = LanguageManager.Instance.GetParameter("MapSearchMonster");
        list = (List<object>)Json.Deserialize(parameter);
        MapSearchMonster = int.Parse(list[list.Count - 1].ToString());
        // This price appears in the buy tip and is checked in BuyCallback.
        Diamond = int.Parse(LanguageManager.Instance.GetParameter("PriceofSearch"));

        // If either remembered icon has no saved level yet, falls back to icon 1's SubType and a
        // level of 1.
        if (GetPlayerPrefs(index_Min) == 0 || GetPlayerPrefs(index_Max) == 0)
        {
            _mCountLabel.text = 1.ToString();
            SubType = 102;
            _mSelectNum = 1;
            _mAllCountLabel.text = "/" + _mAllCount;
        }
    }

    void ContainerCallBack(GameObject go)
    {
        GuideManager.instance.Remove((int)CheckPoint.Operation_Search_Obtain_Button_Move);
    }

    void ShowBtn()
    {
        // Switches the tab visuals to match isShowFrist, highlights one icon, sets _mAllCount for
        // that tab, and finally moves the slider to lastOnClickLevel.
        sprList[0].enabled = isShowFrist;
        sprList[1].enabled = !isShowFrist;
        grid1.SetActive(isShowFrist);
        grid2.SetActive(!isShowFrist);
        if (isShowFrist)
        {
            Lab_Resource.color = new Color(255 / 255f, 244 / 255f, 190 / 255f, 255 / 255f);
            Lab_Enemy.color = new Color(139 / 255f, 120 / 255f, 112 / 255f, 255 / 255f);
        }
        else
        {
            Lab_Resource.color = new Color(139 / 255f, 120 / 255f, 112 / 255f, 255 / 255f);
            Lab_Enemy.color = new Color(255 / 255f, 244 / 255f, 190 / 255f, 255 / 255f);
        }
        if (isShowFrist)
        {
            // The resource tab clears every highlight; the enemy branch below clears only indices
            // 5–9.
            for (int i = 0; i < colorList.Count; i++)
            {
                colorList[i].gameObject.SetActive(false);
            }

            // Highlights the last tapped icon if it belongs to this tab, otherwise the tab's
            // remembered icon.
            if (lastOnClickItem != 0 && lastOnClickItem < 6)
            {
                colorList[lastOnClickItem - 1].gameObject.SetActive(true);
            }
            else
            {
                colorList[index_Min - 1].gameObject.SetActive(true);
            }
            // The diamond icon has its own maximum; the other resource icons share
            // MapSearchResCount.
            if (SubType == 100)
            {
                _mAllCount = MapSearchDiamondCount;
            }
            else
            {
                _mAllCount = MapSearchResCount;
            }
            _mAllCountLabel.text = "/" + _mAllCount;

        }
        else
        {
            for (int i = 5; i < colorList.Count; i++)
            {
                colorList[i].gameObject.SetActive(false);
            }

            if (lastOnClickItem != 0 && lastOnClickItem > 5)
            {
                colorList[lastOnClickItem - 1].gameObject.SetActive(true);
            }
            else
            {
                colorList[index_Max - 1].gameObject.SetActive(true);
            }

            _mAllCount = MapSearchMonster;
            _mAllCountLabel.text = "/" + _mAllCount;
        }
        // A level of 1 is shown as slider 0; a level of 4 becomes 4/_mAllCount.
        lastOnClickLevel = lastOnClickLevel == 1 ? 0 : lastOnClickLevel;
        ResetSliderValue(lastOnClickLevel);

    }

    void Btn_EnemyCallBack(GameObject go)
    {
        // The current selection is first stored in its tab's slot. The saved level for index_Max
        // is then read with isShowFrist already false, so the enemy-tab key is used, and 0 becomes
        // 1.
        isShowFrist = false;
        if (lastOnClickItem > 5)
        {
            index_Max = lastOnClickItem;
        }
        else
        {
            index_Min = lastOnClickItem;
        }
        lastOnClickLevel = GetPlayerPrefs(index_Max);
        lastOnClickLevel = lastOnClickLevel == 0 ? 1 : lastOnClickLevel;
        // Reloads the persisted last-tapped icon, which ShowBtn uses to choose the highlight.
        lastOnClickItem = GetLastOnClickItem();
        SetSubType(index_Max);
        OnClickIcon = index_Max;
        ShowBtn();
        // Shrinks and shifts the resource label for DE/FR while the enemy tab is active.
        SetLabelSizeByLan(Lab_Resource, false);
    }

    /// <summary>
    /// The default parameter lets Enable call this without a clicked object. Unlike
    /// Btn_EnemyCallBack, it does not reload lastOnClickItem from PlayerPrefs.
    /// </summary>
    void Btn_ResourceCallBack(GameObject go = null)
    {
        isShowFrist = true;
        if (lastOnClickItem > 5)
        {
            index_Max = lastOnClickItem;
        }
        else
        {

            index_Min = lastOnClickItem;
        }
        lastOnClickLevel = GetPlayerPrefs(index_Min);
        lastOnClickLevel = lastOnClickLevel == 0 ? 1 : lastOnClickLevel;
        SetSubType(index_Min);
        OnClickIcon = index_Min;
        ShowBtn();
        SetLabelSizeByLan(Lab_Resource, true);
    }


    void SetLabelSizeByLan(UILabel label, bool isPressed)
    {
        string lan = LanguageManager.Instance.language;
        // Only these two language codes change the label; other languages keep the prefab's size
        // and position.
        if (lan == "DE" || lan == "FR")
        {
            if (isPressed)
            {
                label.fontSize = 16;
                label.transform.localPosition = Vector3.zero;
            }
            else
            {
                label.fontSize = 13;
                label.transform.localPosition = new Vector3(-7f,0f,0f);
            }
        }
    }


    void IconBtnCallBack(GameObject go)
    {
        
        
        // Icon object names are the numbers 1–10. They are parsed for both the highlight index and
        // the PlayerPrefs key.
        OnClickIcon = int.Parse(go.name);
        for (int i = 0; i < colorList.Count; i++)
        {
            colorList[i].gameObject.SetActive(false);
        }
        // Must run before the label update, because it sets _mAllCount and persists this icon as
        // last tapped.
        SetSubType(go);
        colorList[int.Parse(go.name) - 1].gameObject.SetActive(true);
        _mAllCountLabel.text = "/" + _mAllCount;
        int value = 1;
        // Same restore rule as GetLastMsg: an unsaved 0 shows 1, and a level of 1 maps to slider
        // 0.
        value = GetPlayerPrefs(OnClickIcon);
        value = value == 0 ? 1 : value;
        _mCountLabel.text = value.ToString();
        value = value == 1 ? 0 : value;
        ResetSliderValue(value);
    }

    /// <summary>
    /// 存储类型和等级
    /// </summary>
    void SetPlayerPrefs(int type,int level)
    {
        string showType = isShowFrist?"0":"1";
        // For uid 42, resource tab and icon 3, the key is "42_0_3". The same icon number therefore
        // keeps separate levels per tab.
        string key = DatabaseManager.PlayerDatabase.Player.uid + "_" + showType+"_" +type;
        PlayerPrefs.SetInt(key,level);
    }

    int GetPlayerPrefs(int type)
    {
        string showType = isShowFrist ? "0" : "1";
        string key = DatabaseManager.PlayerDatabase.Player.uid + "_" + showType+ "_" +type;
        // Uses the same key layout as SetPlayerPrefs; 0 means no level was saved.
        return PlayerPrefs.GetInt(key, 0);
    }

    int GetLastOnClickItem()
    {
        string key = DatabaseManager.PlayerDatabase.Player.uid + "_lastOnClick";

        // Defaults to icon 1 when nothing was stored.
        return PlayerPrefs.GetInt(key,1);
    }

    void SetSubType(GameObject go)
    {
        // Works like SetSubType(int), but also sets _mAllCount for the icon's tab and persists the
        // icon as last tapped. Names other than 1–10 leave SubType and _mAllCount unchanged.
        if (go.name == "1")
        {
            SubType = 102;
        }
        else if (go.name == "2")
        {
            SubType = 103;
        }
        else if (go.name == "3")
        {
            SubType = 104;
        }
        else if (go.name == "4")
        {
            SubType = 101;
        }
        else if (go.name == "5")
        {
            SubType = 100;
        }
        else if (go.name == "6" || go.name == "7" || go.name == "8" || go.name == "9" || go.name == "10")
        {
            SubType = int.Parse(go.name) - 5;
            _mAllCount = MapSearchMonster;
        }

        if (go.name == "1" || go.name == "2" || go.name == "3" || go.name == "4" || go.name == "5")
        {
            if (SubType == 100)
            {
                _mAllCount = MapSearchDiamondCount;
            }
            else
            {
                _mAllCount = MapSearchResCount;
            }
        }
        lastOnClickItem = int.Parse(go.name);
        if (lastOnClickItem > 5)
        {
            index_Max = lastOnClickItem;
        }
        else
        {
            index_Min = lastOnClickItem;
        }
        OnClickIcon = lastOnClickItem; //避免存储信息的时候出错
        string key = DatabaseManager.PlayerDatabase.Player.uid + "_lastOnClick";
        PlayerPrefs.SetInt(key, lastOnClickItem);
    }
    void SetSubType(int index)
    {
        // Maps an icon number to SubType without touching _mAllCount or PlayerPrefs. For example,
        // 8 gives 3, and 0 or a negative number leaves SubType as it is.
        if (index == 1)
        {
            SubType = 102;
        }
        else if (index == 2)
        {
            SubType = 103;
        }
        else if (index == 3)
        {
            SubType = 104;
        }
        else if (index == 4)
        {
            SubType = 101;
        }
        else if (index == 5)
        {
            SubType = 100;
        }
        else if (index > 5)
        {
            SubType = index - 5;
        }
    }

	void SearchBtnCallBack(GameObject go)
	{
        
        // A search is sent only when searches remain or the count is -1; otherwise a buy prompt
        // shows the diamond price.
        if (lastUseCount > 0 || lastUseCount == -1)
        {
            

            SelectNum = SelectNum == 0 ? 1 : SelectNum;
            if (isShowFrist)
            {
                SubType = SubType == 0 ? 102 : SubType;
            }
            else
            {
                SubType = SubType == 0 ? 1 : SubType;
            }
            // The first request argument is 1 for the enemy tab and 0 for the resource tab.
            if (!isShowFrist)
            {
                Client.Instance.ClientSender.SearchMapReq(1, SubType, SelectNum, 0);
            }
            else
            {
                Client.Instance.ClientSender.SearchMapReq(0, SubType, SelectNum, 0);
            }
            lastOnClickLevel = SelectNum;
        }
        else
        {
            string Tip = string.Format(LanguageManager.Instance.GetLanguage("SearchBuyCountTip"), Diamond, Diamond);
            UIManager.CostResTip(string.Empty, Tip, Diamond, BuyCallback, eProperty.Currency);
        }
        // Runs even when the buy prompt was shown. In that case lastOnClickLevel still holds its
        // earlier value, because it changes here only when a request is sent.
        SetPlayerPrefs(OnClickIcon, lastOnClickLevel);
        GuideManager.instance.Remove((int)CheckPoint.Operation_Search_Button_Click);
    }

    void BuyCallback()
    {
        // The buy request goes out only if MathUtil.CheckUpDiamond accepts the price.
        if (MathUtil.CheckUpDiamond(Diamond))
        {
            Client.Instance.ClientSender.MapSearchTimeBuyReq();
        }
    }

	void OnSliderChangeVaule()
	{
        if (!isShowFrist)
        {
            // Both branches round slider value times _mAllCount and clamp through SelectNum. For
            // example, 0.35 with a maximum of 20 gives 7, and 0 gives 0, which clamps to 1.
            int result = Mathf.RoundToInt(_mSlider.value * _mAllCount);
            if (result != SelectNum)
            {
                SelectNum = result;
                _mCountLabel.text = SelectNum.ToString();
            }
        }
        else
        {
            int result = Mathf.RoundToInt(_mSlider.value * _mAllCount);
            if (result != SelectNum)
            {
                SelectNum = result;
                _mCountLabel.text = SelectNum.ToString();
            }

        }
	}
    //结果为0时显示为1
	void OnInputChangeVaule()
	{
		if(!string.IsNullOrEmpty(_mInput.value))
		{
			

		    int result;
			// Non-numeric text parses to 0, which the next line clamps to 1.
			int.TryParse(_mInput.value, out result);
			result = Mathf.Clamp(result, 1, _mAllCount);
			_mInput.value =result.ToString();
            if (!isShowFrist)
            {
                SelectNum = result;
                _mCountLabel.text = SelectNum.ToString();
                _mInput.value = SelectNum.ToString();
                ResetSliderValue(SelectNum);
            }
            else
            {
                // The setter clamps this 0 back to 1.
                result = result == 1 ? 0 : result;
                SelectNum = result;
                _mCountLabel.text = SelectNum.ToString();
                _mInput.value = SelectNum.ToString();
                ResetSliderValue(SelectNum);
            }
			
		}
	}

	void OnClickChangeVaule(GameObject go)
	{
		if(go == _mAddBtn)
		{
            
			// Only the slider value is set here. SelectNum and the label follow through
			// OnSliderChangeVaule, which Start registers on the slider's onChange.
			ResetSliderValue(SelectNum + 1);
		}else{
            int result = SelectNum - 1;
            // Starting from 2, the - button yields 1, which becomes 0, so the slider goes to its
            // left end.
            result = result == 1 ? 0 : result;
            ResetSliderValue(result);
		}
        GuideManager.instance.Remove((int)CheckPoint.Operation_Search_Add_Button_Click);
	}

	void OnClickBack(GameObject go)
	{
		UIManager.Instance.HideView(MainUIController.SearchView);
	}

	void ResetSliderValue(int number)
	{
		// Slider position is number divided by _mAllCount; 5 of 20 gives 0.25.
		_mSlider.value = ((float)number / (float)_mAllCount);
	}

    protected override void Dormancy()
    {
        Message.instance.Remove((int)MessageID.MAP_SEARCH_FREE_NUM, this);
        Message.instance.Remove((int)MessageID.MAP_SEARCH_BUY_CONDITON, this);
        // Leaves the slider at 1/_mAllCount and OnClickIcon at 1 for the next opening. The type
        // and icon guide targets are dropped here.
        ResetSliderValue(1);
        base.Dormancy();
        OnClickIcon = 1;
        GuideManager.instance.Remove((int)CheckPoint.Operation_Search_Type_Button_Click);
        GuideManager.instance.Remove((int)CheckPoint.Operation_Search_Icon_Button_Click);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            case (int)MessageID.MAP_SEARCH_FREE_NUM:
                {
                    if (data.Length > 0)
                    {
                        lastUseCount = int.Parse(data[0].ToString());
                        SetLastSearchCount(lastUseCount);
                    }
                    break;
                }
            case (int)MessageID.MAP_SEARCH_BUY_CONDITON:
                {
                    // Sends the buy request directly, without the diamond check that BuyCallback
                    // performs.
                    Client.Instance.ClientSender.MapSearchTimeBuyReq();
                    break;
                }
        }
    }

}
