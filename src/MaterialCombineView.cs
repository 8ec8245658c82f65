/*
 * Popup for moving a material between quality tiers. It shows up to five tiers of one material
 * type with the owned count of each and where the selected tier is obtained, and it enables the
 * combine or decompose button from those counts. Enable takes the material id, ShowMatInfo fills
 * the tier icons, and RefreshMaterialData moves the selection frame and arrows and sets the source
 * text. crtMatID and mMaterialCfg are shared state that the click handlers and SetBtnState all
 * read. Button clicks only send requests; the icons are redrawn when message 7110 arrives.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Dragon;

[UI(Layer = UILayer.Pupop)]
public class MaterialCombineView : View, IMessage
{
    UILabel mLabTitle;
    UILabel mLabMaterialSource;
    UILabel mLabDecompose;
    UILabel mLabCombine;
    UILabel mLabDestination;
    UILabel mLabCondition;

    UISprite mMaterialIcon;
    UISprite mMaterialQuality;
    UISprite mSprLeftArrow;
    UISprite mSprRightArrow;
    GameObject mSelectedFrameObj;
    GameObject mBtnBack;
    UISprite mBtnDecompose;
    UISprite mBtnCombine;

    /// <summary>
    /// Id of the selected material; icon clicks change it and Dormancy resets it to 0.
    /// </summary>
    int crtMatID;

    MaterialConfig mMaterialCfg;

    List<int> mGetPlace;
    List<UISprite> mQualityIconList;
    List<MaterialConfig> mMaterialInfoList;
    materialDestination mMaterialDestination;
    /// <summary>
    /// One-based position of the last clicked tier icon, parsed from the icon's name.
    /// </summary>
    int crtIndex;
    /// <summary>
    /// Decides whether a click on the source label leaves for a monster or does nothing for a store
    /// source.
    /// </summary>
    private enum materialDestination
    {
        Monster,
        Store
    }

    protected override void Start()
    {
        mGetPlace = new List<int>();
        mMaterialInfoList = new List<MaterialConfig>();
        mQualityIconList = new List<UISprite>();

        mLabTitle = GetChild("Center/Spr_Title/Label").GetComponent<UILabel>();
        mLabMaterialSource = GetChild("Center/LabSource").GetComponent<UILabel>();
        mLabDecompose = GetChild("Center/Btn_Decompose/Label").GetComponent<UILabel>();
        mLabCombine = GetChild("Center/Btn_Combine/Label").GetComponent<UILabel>();
        mLabDestination = GetChild("Center/Lab_Destination").GetComponent<UILabel>();
        mLabCondition = GetChild("Center/Lab_Condition").GetComponent<UILabel>();

        mSelectedFrameObj = GetChild("Center/spr_Selected");
        mSprLeftArrow = GetChild("Center/QualityQueue/Sprite_Left").GetComponent<UISprite>();
        mSprRightArrow = GetChild("Center/QualityQueue/Sprite_Right").GetComponent<UISprite>();
        // Collects QualityIcon1 through QualityIcon5, so list index i holds the icon whose name
        // ends in i + 1; OnClickMaterial relies on that name suffix.
        for (int i = 1; i < 6; i++)
        {
            mQualityIconList.Add(GetChild("Center/QualityQueue/QualityIcon" + i).GetComponent<UISprite>());
        }

        mBtnBack = GetChild("Center/Btn_Back");
        UIEventListener.Get(mBtnBack).onClick += OnClickBack;
        mBtnDecompose = GetChild("Center/Btn_Decompose").GetComponent<UISprite>();
        UIEventListener.Get(mBtnDecompose.gameObject).onClick += OnClickDecompose;
        mBtnCombine = GetChild("Center/Btn_Combine").GetComponent<UISprite>();
        UIEventListener.Get(mBtnCombine.gameObject).onClick += OnClickCombine;
        UIEventListener.Get(mLabDestination.gameObject).onClick += OnClickSourceDestination;

        for (int i = 0; i < mQualityIconList.Count; i++)
        {
            UIEventListener.Get(mQualityIconList[i].gameObject).onClick += OnClickMaterial;
        }
        // Init runs last because it writes to the labels and the arrow fetched above.
        Init();
    }

    protected override void Enable(params object[] data)
    {
        Message.instance.Add(7110, this);
        // data[0] is the material id to open on; its config also gives the type whose tiers are
        // listed.
        crtMatID = (int)data[0];
        mMaterialCfg = DatabaseManager.EquipmentDatabase.GetMaterialConfig(crtMatID);
        mLabMaterialSource.text = LanguageManager.Instance.GetLanguage(mMaterialCfg.name.ToString());

        ShowMatInfo();
        // The material's color serves as its tier number here, so a color of 1 gets the
        // lowest-tier button rules in SetBtnState.
        SetBtnState(mMaterialCfg.color);
    }

    void Init()
    {
        mLabTitle.text = LanguageManager.Instance.GetLanguage("MaterialCombine");
        // Left-aligns when the printed height is over 20 and centers otherwise; this is measured
        // once, on whatever text the label holds at this point.
        mLabDestination.alignment = mLabDestination.printedSize.y > 20 ? NGUIText.Alignment.Left : NGUIText.Alignment.Center;
        mLabDecompose.text = LanguageManager.Instance.GetLanguage("Decompose");
        mLabCombine.text = LanguageManager.Instance.GetLanguage("Combine");
        mLabCondition.text = LanguageManager.Instance.GetLanguage("MaterialCombineCondition");
        mSprLeftArrow.gameObject.SetActive(false);
    }

    protected override void Dormancy()
    {
        // Reset so that a reopened view starts from the id passed to Enable.
        crtMatID = 0;
        mGetPlace.Clear();

        Message.instance.Remove(7110, this);

    }
    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 7110)
        {
            ShowMatInfo();
            // After a server update this uses the selected tier's color, which matches the clicked
            // icon or the material the view was opened on.
            SetBtnState(mMaterialCfg.color);
        }
    }

    void ShowMatInfo()
    {
        mMaterialInfoList.Clear();
        mMaterialCfg = DatabaseManager.EquipmentDatabase.GetMaterialConfig(crtMatID);
        // The list holds every material of the same type, and its order must match the icon order,
        // since entry i fills QualityIcon i + 1.
        mMaterialInfoList = DatabaseManager.EquipmentDatabase.GetMaterialId(mMaterialCfg.type);

        //初始化显示
        ArtsConfig artCfg;
        for (int i = 0; i < mQualityIconList.Count; i++)
        {
            // Icons past the end of the list are left untouched and keep whatever they showed
            // before.
            if (mMaterialInfoList.Count > i)
            {
                mMaterialIcon = GetChild("Center/QualityQueue/QualityIcon" + (i + 1)).GetComponent<UISprite>();
                mMaterialQuality = mMaterialIcon.transform.Find("qualityColor").GetComponent<UISprite>();

                // The background sprite follows each tier's color cast to the quality enum, and
                // the number label shows the owned count.
                mMaterialQuality.spriteName = DatabaseManager.EquipmentDatabase.GetItemBgSpr((Dragon.eItemQuality)((byte)mMaterialInfoList[i].color));
                int num = DatabaseManager.EquipmentDatabase.GetForgeMaterialData(mMaterialInfoList[i].id);
                mMaterialIcon.transform.Find("LabNum").GetComponent<UILabel>().text = num.ToString();
                artCfg = ConfigManager.Instance.GetConfig<ArtsConfig>(mMaterialInfoList[i].icon);
                // Without an ArtsConfig for the icon id, the sprite keeps its previous name.
                if (artCfg != null)
                {
                    mMaterialIcon.spriteName = artCfg.pathWithName;
                }
            }
        }
        // Selects the icon that matches the current material's color; for example, color 3 selects
        // list entry 2 and QualityIcon3.
        RefreshMaterialData(mMaterialCfg.color - 1);
    }

    void OnClickBack(GameObject go)
    {
        UIManager.Instance.RemoveLinkContentByName("MaterialCombineView");
        UIManager.Instance.HideView("MaterialCombineView");

        // Message 7107 is sent only after the view has been hidden.
        Message.instance.Send(7107);

    }

    void OnClickMaterial(GameObject go)
    {
        // Takes the last character of the clicked object's name: QualityIcon4 gives 4, which
        // selects list entry 3, so the list must have an entry at that position.
        crtIndex = int.Parse(go.name.Substring(go.name.Length - 1));
        crtMatID = mMaterialInfoList[crtIndex - 1].id;
        SetBtnState(crtIndex);
        RefreshMaterialData(crtIndex - 1);
    }

    /// <summary>
    /// index is the tier position, 1 to 5. Both buttons start grey with their colliders off. Tier 1
    /// can only combine and needs at least needNum owned; tier 5 can only decompose and needs at
    /// least one; middle tiers test both, so owning 2 with needNum 3 enables decompose only.
    /// </summary>
    void SetBtnState(int index)
    {
        int num = DatabaseManager.EquipmentDatabase.GetForgeMaterialData(crtMatID);
        MaterialConfig cfg = DatabaseManager.EquipmentDatabase.GetMaterialConfig(crtMatID);
        mBtnDecompose.spriteName = "Btn_gray";
        mBtnDecompose.GetComponent<BoxCollider>().enabled = false;
        mBtnCombine.spriteName = "Btn_gray";
        mBtnCombine.GetComponent<BoxCollider>().enabled = false;
        if (index == 1 && num >= cfg.needNum)
        {
            mBtnDecompose.spriteName = "Btn_gray";
            mBtnDecompose.GetComponent<BoxCollider>().enabled = false;
            mBtnCombine.spriteName = "Btn_green";
            mBtnCombine.GetComponent<BoxCollider>().enabled = true;
        }
        else if (index == 5 && num > 0)
        {
            mBtnCombine.spriteName = "Btn_gray";
            mBtnCombine.GetComponent<BoxCollider>().enabled = false;
            mBtnDecompose.spriteName = "Btn_green";
            mBtnDecompose.GetComponent<BoxCollider>().enabled = true;
        }
        else if (index != 1 && index != 5)
        {
            if (num > 0)
            {
                mBtnDecompose.spriteName = "Btn_green";
                mBtnDecompose.GetComponent<BoxCollider>().enabled = true;

            }
            if (num >= cfg.needNum)
            {
                mBtnCombine.spriteName = "Btn_green";
                mBtnCombine.GetComponent<BoxCollider>().enabled = true;
            }
        }

    }

    /// <summary>
    /// Hides the left arrow on tier 1 and the right arrow on tier 5, then parents matGo under go at
    /// local offset v so that it moves with that icon.
    /// </summary>
    void SetObjLayer(int index, Transform matGo, Transform go, Vector2 v)
    {
        mSprLeftArrow.gameObject.SetActive(index != 1);
        mSprRightArrow.gameObject.SetActive(index != 5);
        matGo.SetParent(go);
        matGo.localPosition = v;
    }

    /// <summary>
    /// id is a zero-based list position, but the frame and arrows are placed on the icon at color -
    /// 1, so a tier's color is expected to equal its position in the list.
    /// </summary>
    void RefreshMaterialData(int id)
    {
        mGetPlace.Clear();
        mMaterialCfg = DatabaseManager.EquipmentDatabase.GetMaterialConfig(mMaterialInfoList[id].id);

        mSelectedFrameObj.transform.SetParent(mQualityIconList[mMaterialCfg.color - 1].transform);
        mSelectedFrameObj.transform.localPosition = Vector2.zero;

        SetObjLayer(mMaterialCfg.color, mSelectedFrameObj.transform, mQualityIconList[mMaterialCfg.color - 1].transform, Vector2.zero);
        // The arrows sit 50 units to the left and right of the selected icon's center.
        SetObjLayer(mMaterialCfg.color, mSprLeftArrow.transform, mQualityIconList[mMaterialCfg.color - 1].transform, new Vector2(-50, 0));
        SetObjLayer(mMaterialCfg.color, mSprRightArrow.transform, mQualityIconList[mMaterialCfg.color - 1].transform, new Vector2(50, 0));

        // An empty source list leaves both the destination label and mMaterialDestination as they
        // were.
        mGetPlace = GetMaterialSource(mMaterialCfg.getPlace);
        if (mGetPlace.Count > 0)
        {
            // Only the first entry is used: 0 means the store, and any other value is read as a
            // monster id.
            if (mGetPlace[0] == 0)//仓库掉的道具
            {
                mMaterialDestination = materialDestination.Store;
                mLabDestination.text = "[521900]" + LanguageManager.Instance.GetLanguage("MaterialSourceStore");
            }
            else
            {
                mMaterialDestination = materialDestination.Monster;
                MonsterConfig monCfg = DatabaseManager.MapDatabase.GetMonsterConfig(mGetPlace[0]);
                string monName = LanguageManager.Instance.GetLanguage(monCfg.name.ToString());
                // The localized pattern receives the colored monster name as its first argument
                // and the monster level as its second; the color tags switch the name to another
                // color and back.
                mLabDestination.text = string.Format("[521900]" + LanguageManager.Instance.GetLanguage("MaterialSourceMonster"), "[335e1f]" + monName + "[521900]", monCfg.level);
            }
        }
    }

    /// <summary>
    /// Strips the brackets and splits on commas: "[101,102]" gives {101, 102}, while "[]" or an
    /// empty string gives an empty list. A non-numeric entry makes int.Parse throw.
    /// </summary>
    List<int> GetMaterialSource(string str)
    {
        str = str.Replace("[", string.Empty);
        str = str.Replace("]", string.Empty);
        if (str.Equals(string.Empty)) return new List<int>();
        string[] temp1 = str.Split(',');

        List<int> temp2 = new List<int>();
        for (int i = 0; i < temp1.Length; i++)
        {
            temp2.Add(int.Parse(temp1[i]));
        }
        return temp2;
    }

    void OnClickDecompose(GameObject go)
    {
        // The owned count is read again at click time; with none owned, an alert is shown instead
        // of a split request.
        int materialNum = DatabaseManager.EquipmentDatabase.GetForgeMaterialData(mMaterialCfg.id);
        if (materialNum > 0)
        {
            Client.Instance.ClientSender.MaterialSplitReq(mMaterialCfg.id);
        }
        else
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("2130103"), 260);
        }
    }

    void OnClickCombine(GameObject go)
    {
        int materialNum = DatabaseManager.EquipmentDatabase.GetForgeMaterialData(mMaterialCfg.id);
        // Combining needs at least needNum of the selected tier; the same alert text covers a
        // shortfall.
        if (materialNum >= mMaterialCfg.needNum)
        {
            Client.Instance.ClientSender.MaterialComBineReq(mMaterialCfg.id);
        }
        else
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("2130103"), 260);
        }
    }

    void OnClickSourceDestination(GameObject go)
    {
        // Only monster sources act; a store source ignores the click.
        if (mMaterialDestination == materialDestination.Monster)
        {
            // Flags the scene change and switches the game state to Crusade, then closes the guide
            // finger and hides both the forge view and this view before playing sound 17.
            MapDatabase.sceneIsChanged = true;
            GameMain.instance.fsm.State = GameState.Crusade;

            TaskSkipLogic.Instance.CloseFinger(true);

            UIManager.Instance.HideView("EquipmentForgeView");
            UIManager.Instance.HideView("MaterialCombineView");
            SoundManager.instance.Play(17);
        }
    }
}
