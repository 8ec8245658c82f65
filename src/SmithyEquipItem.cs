/*
 * Drives one equipment slot in a pooled UI list: it binds child widgets, fills them from a
 * PBEquipment and animates the experience bar up to that equipment's current level and exp. The
 * constructor runs first, then SetItem seeds the animation start from the stored record and the
 * target, and SetTimer, which advances by Time.deltaTime, is called repeatedly to fill the bar,
 * spawn effects and step levels. Once the target is reached it shows final values and destroys the
 * effects. Dispose resets the effect state and returns the object to the pool.
 */
using Dragon;
using System;
using System.Collections.Generic;
using UnityEngine;

public class SmithyEquipItem
{
    private UnityEngine.GameObject progressBg;
    private UnityEngine.GameObject progressBar;
    /// <summary>
    /// Target level of the animation, copied from the equipment passed to SetItem.
    /// </summary>
    private int allLevel;
    /// <summary>
    /// Animated experience within the displayed level; a float so that per-frame fractions
    /// accumulate.
    /// </summary>
    private float thisExp;
    private int thisLevel = 1;
    private PBEquipment pBEquipment;
    /// <summary>
    /// Experience at which the displayed level counts as filled; SetTimer compares thisExp against
    /// it.
    /// </summary>
    private int needExp;
    private EquipmentConfig cfg;
    private GameObject Effect1;
    private GameObject Effect2;
    private GameObject Effect3;
    private int num;
    private Transform Effect;
    /// <summary>
    /// Looks up child widgets by fixed hierarchy paths, so renaming a child in the prefab breaks
    /// these lookups. It also scales the item to 0.8 and wires the click handler.
    /// </summary>
    public SmithyEquipItem(UnityEngine.GameObject go)
    {
        gameObject = go;
        transform = gameObject.transform;
        mSprIcon = transform.Find("Spr_Icon").GetComponent<UISprite>();
        mSprBg = transform.Find("Spr_bg").GetComponent<UISprite>();
        mLabNum = transform.Find("Lab_Num").GetComponent<UILabel>();
        _mSliderLabel = transform.Find("ProgressBar/Lab_Value").GetComponent<UILabel>();
        progressBg = transform.Find("ProgressBar/Spr_ProgressBg").gameObject;
        progressBar = transform.Find("ProgressBar/Spr_ProgressBar").gameObject;
        _mSlider = transform.Find("ProgressBar").GetComponent<UISlider>();
        mArrowPos = transform.Find("Pos");
        Effect = transform.Find("Effect");
        this.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        UIEventListener.Get(gameObject).onClick = OnClickCallBack;
        effList = new List<GameObject>();
    }
    /// <summary>
    /// Opens the detail view only when the equipment has at least one gemstone. It reads
    /// pBEquipment, so SetItem must have run first.
    /// </summary>
    private void OnClickCallBack(GameObject go)
    {
        if(pBEquipment.gemstonelist.Count>0)
        {
            UIManager.Instance.ShowView("EquipmentDetailView", pBEquipment,10,null,10,cfg);
        }
    }
    public GameObject gameObject
    {
        get;
        private set;
    }
    public Transform transform
    {
        get;
        private set;
    }
    public Transform mArrowPos
    {
        get;
        private set;
    }
    private UISprite mSprIcon;
    private UISprite mSprBg;
    private UILabel mLabNum;
    private UILabel Lab_new;

    private UISlider _mSlider;
    private UILabel _mSliderLabel;
    public void Dispose()
    {
        // Clearing isclose lets the next Clear destroy that cycle's effects again. The effect
        // fields are only dereferenced here; effList keeps its own references.
        isclose = false;
        texiao1 = null;
        texiao2 = null;
        texiao3 = null;
        PoolManager.Instance.AddToPool("SmithyEquipItem", gameObject);
    }
    public void SetItem(PBEquipment pBEquipment, int numid)
    {
        num = numid;
        this.pBEquipment = pBEquipment;
        var data = DatabaseManager.EquipmentDatabase;
        progressBg.SetActive(true);
        progressBar.SetActive(true);
        cfg = data.GetEquipmentConfig(pBEquipment.id);
        mSprIcon.atlas = ResourceManager.instance.GetAtlas("Equip", "Equip");
        mSprIcon.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.icon).pathWithName;
        mSprBg.spriteName = DatabaseManager.ItemDatabase.GetItemBgSpr((eItemQuality)cfg.color);
        _mSlider.value = (float)pBEquipment.exp / (float)cfg.exp;
        _mSliderLabel.text = pBEquipment.exp + "/" + cfg.exp;
        // The stored record for the same equipment id gives the animation start; without one it
        // starts at level 1 with zero exp.
        PBEquipment thisEquipment = data.GetEquipDataByEquipmentid(pBEquipment.equipmentid);
        if (thisEquipment!=null)
        {
            thisLevel = thisEquipment.level;
            thisExp = thisEquipment.exp;
        }
        else
        {
            thisExp = 0;
            thisLevel = 1;
        }
        needExp = 0;
        allLevel = pBEquipment.level;
        // needExp ends as the expDictionary entry for thisLevel (0 if missing) when levels remain
        // to animate; otherwise it is the equipment's own exp, so the bar fills to the final
        // value.
        if (allLevel > thisLevel)
        {
            for (int i = thisLevel; i < allLevel; i++)
            {
                data.expDictionary.TryGetValue(thisLevel, out needExp);
            }
        }
        else
        {
            needExp = pBEquipment.exp;
        }
        gameObject.SetActive(true);
    }
    public void SetTimer()
    {
        if (needExp > thisExp)
        {
            // Fill speed grows with the square of the target level: at level 3 and a 0.02 s frame,
            // thisExp rises by 0.18.
            thisExp += Time.deltaTime * pBEquipment.level * pBEquipment.level;
            _mSlider.value = thisExp / needExp;
            _mSliderLabel.text = (int)(thisExp) + "/" + (needExp - 1);
            mLabNum.text = "Lv." + thisLevel;
            SetAddExpEft();
        }
        else if (allLevel > thisLevel)
        {
            SetUpdateEft();
            SoundManager.instance.Play((int)SoundIdType.SOUND_UI_GEMSTONE_LEVELUP);
            thisLevel += 1;
            DatabaseManager.EquipmentDatabase.expDictionary.TryGetValue(thisLevel, out needExp);
            // Caps the next level's requirement at the equipment's real exp, e.g. a table value of
            // 100 with exp 40 gives 40, so the last level stops at the actual amount.
            needExp = needExp > pBEquipment.exp ? pBEquipment.exp : needExp;
            thisExp -= thisExp;
        }
        else
        {
            _mSlider.value = (float)pBEquipment.exp / (float)cfg.exp;
            // A level-up effect is spawned once if the animated value differs from the real one,
            // then thisExp is synced so later calls skip it.
            if (pBEquipment.exp != thisExp)
            {
                SetUpdateEft();
                thisExp = pBEquipment.exp;
            }
            mLabNum.text = "Lv." + pBEquipment.level;
            if (pBEquipment.level != 20)
            {
                _mSliderLabel.text = pBEquipment.exp + "/" + cfg.exp;
            }
            else
            {
                // At level 20 with zero exp the label shows the localized full text and the bar is
                // forced full.
                if (pBEquipment.level == 20 && pBEquipment.exp == 0)
                {
                    _mSliderLabel.text = LanguageManager.Instance.GetLanguage("EquipmemtIsFull");
                    _mSlider.value = 1.0f;
                }
            }
            // Runs on every call in the finished state; isclose limits the destroy loop to once
            // per cycle, and the list is emptied each time.
            Clear();
        }
    }
    GameObject texiao1;
    GameObject texiao2;
    GameObject texiao3;
    void SetUpdateEft()
    {
        // These instances are not parented to the item; they are tracked only through effList so
        // Clear can destroy them.
        texiao2 = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Effect/Effect_UI_zhuangbei_UI_02")) as GameObject;
        texiao2.transform.localScale = Vector3.one;
        effList.Add(texiao2);
        texiao3 = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Effect/Effect_UI_zhuangbei_UI_03")) as GameObject;
        texiao3.transform.localScale = Vector3.one;
        effList.Add(texiao3);
    }
    void SetAddExpEft()
    {
        // The null check keeps a single fill effect alive while the bar is filling; Clear destroys
        // it and nulls the field.
        if (texiao1 == null)
        {
            texiao1 = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Effect/Effect_UI_zhuangbei_UI_01")) as GameObject;
            texiao1.transform.parent = this.transform;
            texiao1.transform.localScale = Vector3.one;
            texiao1.transform.localPosition = Vector3.zero;
        }
    }
    readonly List<GameObject> effList;
    bool isclose;
    void Clear()
    {
        int count = effList.Count;
        if (count>0&&!isclose)
        {
            isclose = true;
            for (int i = 0; i < count; i++)
            {
                if(effList[i]!=null)
                {
                    UnityEngine.Object.DestroyImmediate(effList[i].gameObject);
                }
            }
        }
        if(texiao1!=null)
        {
            UnityEngine.Object.DestroyImmediate(texiao1);
            texiao1 = null;
        }
        effList.Clear();
    }
}
