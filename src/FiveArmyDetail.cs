/*
 * Fills up to five soldier slots (icon, level and count) on army-display prefabs, in three
 * variants. ArmyItemConfig bundles each slot's widgets and sets the NArmy atlas on its icon when
 * built. FiveArmyDetail is a ScrollItem that reads a ReconInfoConfig and, depending on its
 * reconType, shows levels only or levels plus counts, optionally dropping entries whose armyType
 * exceeds 400 first. FiveArmyDetailItem and FiveArmyDetailRectItem wrap a GameObject they are
 * given, offer SetData overloads for BattleSoldier, Soldier and SoldierDetail lists, and destroy
 * that object in Clear. The Rect variant takes its icons from config.icon instead of config.res2.
 */
using Dragon;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 奥祖调整需要的数据结构
/// </summary>
public struct ArmyItemConfig
{
    public UISprite ImgIcon;
    public GameObject BgLevel;
    public GameObject BgNum;
    public UILabel Lbl_Level;
    public UILabel Lbl_Num;
    /// <summary>
    /// Although this is a struct, a copy stored in a dictionary still holds references to the same
    /// widgets, so writing through a copy (t.ImgIcon.spriteName) changes the real slot. The
    /// constructor assigns the NArmy atlas to the icon, so every slot built here draws its sprite
    /// names from that atlas.
    /// </summary>
    public ArmyItemConfig(UISprite ImgIcon, GameObject BgLevel, GameObject BgNum, UILabel Lbl_Level, UILabel Lbl_Num)
    {
        this.ImgIcon = ImgIcon;
        this.BgLevel = BgLevel;
        this.BgNum = BgNum;
        this.Lbl_Level = Lbl_Level;
        this.Lbl_Num = Lbl_Num;
        ImgIcon.atlas = ResourceManager.instance.GetAtlas("NArmy", "NArmy");
    }
}
/// <summary>
/// A scroll-list row; the five ArmyItem children must exist under its transform, or Awake hits a
/// null lookup.
/// </summary>
public class FiveArmyDetail : ScrollItem
{
    private Transform trans;

    /// <summary>
    /// 父节点
    /// </summary>
    private Transform parentTrans;

    /// <summary>
    /// 第一个奥祖的节点
    /// </summary>
    private GameObject ArmyItem1;

    /// <summary>
    /// 第二个奥祖的节点
    /// </summary>
    private GameObject ArmyItem2;

    /// <summary>
    /// 第三个
    /// </summary>
    private GameObject ArmyItem3;

    /// <summary>
    /// 第四个
    /// </summary>
    private GameObject ArmyItem4;
    /// <summary>
    /// 第五个
    /// </summary>
    private GameObject ArmyItem5;
    /// <summary>
    /// Scratch fields that each SetItemConfig call overwrites; after Awake they hold the fifth
    /// slot's widgets.
    /// </summary>
    private UISprite ImgIcon;
    private GameObject BgLevel;
    private GameObject BgNum;

    private UILabel Lbl_Level;
    private UILabel Lbl_Num;
    /// <summary>
    /// 为了方便控制每个节点下面对应的字典
    /// </summary>
    private Dictionary<GameObject, ArmyItemConfig> dictItem = new Dictionary<GameObject, ArmyItemConfig>();
    /// <summary>
    /// 根据id顺序，
    /// </summary>
    private List<GameObject> itemList = new List<GameObject>();

    /// <summary>
    /// Replaced by SetData and again by SetArmyLevelAndType; after SetData it is the same list
    /// object as the config's showList.
    /// </summary>
    private List<SoldierDetail> detailList = new List<SoldierDetail>();

    void Awake()
    {
        trans = transform;

        // Slots are added to itemList in order 1 to 5, so detail entry i lands in slot i+1.
        ArmyItem1 = trans.Find("ArmyItem1").gameObject;
        itemList.Add(ArmyItem1);
        SetItemConfig(ArmyItem1, "ArmyItem1");
        ArmyItem2 = trans.Find("ArmyItem2").gameObject;
        itemList.Add(ArmyItem2);
        SetItemConfig(ArmyItem2, "ArmyItem2");
        ArmyItem3 = trans.Find("ArmyItem3").gameObject;
        itemList.Add(ArmyItem3);
        SetItemConfig(ArmyItem3, "ArmyItem3");
        ArmyItem4 = trans.Find("ArmyItem4").gameObject;
        itemList.Add(ArmyItem4);
        SetItemConfig(ArmyItem4, "ArmyItem4");
        ArmyItem5 = trans.Find("ArmyItem5").gameObject;
        itemList.Add(ArmyItem5);
        SetItemConfig(ArmyItem5, "ArmyItem5");

    }
    //初始化配置
    private void SetItemConfig(GameObject go, string parent)
    {
        // Finds the same child as go by name, then maps go to a new ArmyItemConfig; calling this
        // twice for one object would throw on the duplicate dictionary key.
        parentTrans = trans.Find(parent);
        ImgIcon = parentTrans.Find("ImgIcon").GetComponent<UISprite>();
        BgLevel = parentTrans.Find("BgLevel").gameObject;
        BgNum = parentTrans.Find("BgNum").gameObject;
        Lbl_Level = parentTrans.Find("BgLevel").Find("Lbl_Level").GetComponent<UILabel>();
        Lbl_Num = parentTrans.Find("BgNum").Find("Lbl_Num").GetComponent<UILabel>();
        dictItem.Add(go, new ArmyItemConfig(ImgIcon, BgLevel, BgNum, Lbl_Level, Lbl_Num));
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="data"></param>
    public override void SetData(ScrollData data)
    {
        gameObject.SetActive(true);
        // The as-cast yields null for any other payload type, and reading showList on the next
        // line then throws.
        ReconInfoConfig config = data.data as ReconInfoConfig;
        this.detailList = config.showList;
        
        // The scale is reset to 1 on every call because the reduced modes below shrink the row to
        // 0.9, and a later call may use the full mode.
        trans.localScale = Vector3.one;
        if (config.reconType == CastleReconTowerLevel.SoldierNumLevel)
        {
            //设置兵种信息
            SetFiveArmyInfo(detailList);
        }
        else
        {
            // Removal happens only in the two reduced modes. It edits the config's own showList,
            // since detailList refers to that list.
            if (config.isRemoveSiege)
            {
                RemoveWeaponSiege(detailList);
            }
            // Level-and-type mode hides the count badges, while single-number mode shows them as
            // the full mode does but at 0.9 scale. Any other reconType leaves the slots as the
            // previous call set them.
            if (config.reconType == CastleReconTowerLevel.SoldierLevelAndTypeLevel)//先设置士兵的等级和类型
            {
                trans.localScale = Vector3.one*0.9f;
                SetArmyLevelAndType(detailList);
            }
            else if (config.reconType == CastleReconTowerLevel.SoldierSingleNumLevel)
            {
                trans.localScale = Vector3.one*0.9f;
                //设置兵种信息
                SetFiveArmyInfo(detailList);
            }
        }

    }
    public override void Clear()
    {
        gameObject.SetActive(false);
        base.Clear();
    }
    public void SetFiveArmyInfo(List<SoldierDetail> detailList)
    {
        // Order matters: SetArmyLevelAndType stores the list and hides the count badges, then
        // SetArmyNum turns them back on and fills them from that stored list.
        SetArmyLevelAndType(detailList);
        SetArmyNum();
    }
    /// <summary>
    /// 设置士兵的等级和类型--！！！！
    /// </summary>
    /// <param name="detailList"></param>
    public void SetArmyLevelAndType(List<SoldierDetail> detailList)
    {
        // All five slots are hidden first so that a list shorter than the last one leaves no stale
        // slots visible; three entries show only slots 1 to 3.
        ArmyItem1.SetActive(false);
        ArmyItem2.SetActive(false);
        ArmyItem3.SetActive(false);
        ArmyItem4.SetActive(false);
        ArmyItem5.SetActive(false);
        this.detailList = detailList;
        {
            for (int i = 0; i < detailList.Count; i++)
            {
                if (i > itemList.Count - 1)
                {
                    break;
                }
                var config = detailList[i].config;
                itemList[i].SetActive(true);
                var t = dictItem[itemList[i]];
                // The icon sprite name comes from the ArtsConfig found by the army config's res2
                // id.
                t.ImgIcon.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(config.res2).pathWithName;
                t.Lbl_Level.text = "Lv." + config.level;
                t.BgNum.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 设置士兵数量
    /// </summary>
    public void SetArmyNum()
    {
        {
            // Uses the list stored by the last SetArmyLevelAndType call. Entries after the fifth
            // are skipped, since only five slots exist.
            for (int i = 0; i < detailList.Count && i < itemList.Count; i++)
            {
                var t = dictItem[itemList[i]];
                t.BgNum.SetActive(true);
                t.Lbl_Num.text = MathUtil.SetDiamondNum(detailList[i].armyCount);
            }
        }
    }

    public void RemoveWeaponSiege(List<SoldierDetail> detailList)
    {
        // Removing at i shifts the next entry into i, so i is stepped back to test it. With
        // armyTypes 101, 401, 402, 201, both entries above 400 go and 101, 201 remain.
        for (int i = 0; i < detailList.Count; ++i)
        {
            if (detailList[i].config.armyType > 400)//不显示攻城器械
            {
                detailList.RemoveAt(i);
                i--;
            }
        }
    }
}
/// <summary>
/// A non-scroll counterpart of FiveArmyDetail that is built around an existing GameObject and owns
/// it: Clear destroys that object.
/// </summary>
public class FiveArmyDetailItem
{
    private GameObject objs;
    private Transform trans;
    /// <summary>
    /// 父节点
    /// </summary>
    private Transform parentTrans;

    /// <summary>
    /// 第一个奥祖的节点
    /// </summary>
    private GameObject ArmyItem1;

    /// <summary>
    /// 第二个奥祖的节点
    /// </summary>
    private GameObject ArmyItem2;

    /// <summary>
    /// 第三个
    /// </summary>
    private GameObject ArmyItem3;

    /// <summary>
    /// 第四个
    /// </summary>
    private GameObject ArmyItem4;
    /// <summary>
    /// 第五个
    /// </summary>
    private GameObject ArmyItem5;
    private UISprite ImgIcon;
    private GameObject BgLevel;
    private GameObject BgNum;

    private UILabel Lbl_Level;
    private UILabel Lbl_Num;

    private UISprite BG;
    /// <summary>
    /// 为了方便控制每个节点下面对应的字典
    /// </summary>
    private Dictionary<GameObject, ArmyItemConfig> dictItem = new Dictionary<GameObject, ArmyItemConfig>();
    /// <summary>
    /// 根据id顺序，
    /// </summary>
    private List<GameObject> itemList = new List<GameObject>();

    private List<SoldierDetail> detailList = new List<SoldierDetail>();

    public FiveArmyDetailItem(GameObject go)
    {
        objs = go;
        trans = go.transform;

        ArmyItem1 = trans.Find("ArmyItem1").gameObject;
        itemList.Add(ArmyItem1);
        SetItemConfig(ArmyItem1, "ArmyItem1");
        ArmyItem2 = trans.Find("ArmyItem2").gameObject;
        itemList.Add(ArmyItem2);
        SetItemConfig(ArmyItem2, "ArmyItem2");
        ArmyItem3 = trans.Find("ArmyItem3").gameObject;
        itemList.Add(ArmyItem3);
        SetItemConfig(ArmyItem3, "ArmyItem3");
        ArmyItem4 = trans.Find("ArmyItem4").gameObject;
        itemList.Add(ArmyItem4);
        SetItemConfig(ArmyItem4, "ArmyItem4");
        ArmyItem5 = trans.Find("ArmyItem5").gameObject;
        itemList.Add(ArmyItem5);
        SetItemConfig(ArmyItem5, "ArmyItem5");
        // A background sprite toggled by ClearData; it is the one widget here that the Rect
        // variant lacks.
        BG = trans.Find("BG").GetComponent<UISprite>();
    }
    //初始化配置
    private void SetItemConfig(GameObject go, string parent)
    {
        parentTrans = trans.Find(parent);
        ImgIcon = parentTrans.Find("ImgIcon").GetComponent<UISprite>();
        BgLevel = parentTrans.Find("BgLevel").gameObject;
        BgNum = parentTrans.Find("BgNum").gameObject;
        Lbl_Level = parentTrans.Find("BgLevel").Find("Lbl_Level").GetComponent<UILabel>();
        Lbl_Num = parentTrans.Find("BgNum").Find("Lbl_Num").GetComponent<UILabel>();
        dictItem.Add(go, new ArmyItemConfig(ImgIcon, BgLevel, BgNum, Lbl_Level, Lbl_Num));
    }
    /// <summary>
    /// 清除所有的节点显示
    /// </summary>
    public void ClearData()
    {
        ArmyItem1.SetActive(false);
        ArmyItem2.SetActive(false);
        ArmyItem3.SetActive(false);
        ArmyItem4.SetActive(false);
        ArmyItem5.SetActive(false);

        // The background is shown only while KonoeArmyView is open, and this is checked again each
        // time data is set.
        if (UIManager.Instance.IsShowView("KonoeArmyView"))
        {
            BG.enabled = true;
        }
        else
        {
            BG.enabled = false;
        }
    }


    /// <summary>
    /// 现场
    /// </summary>
    /// <param name="detailList"></param>
    public void SetData(List<BattleSoldier> detailList)
    {
        // Counts are written into Lbl_Num, but BgNum's active state is left unchanged.
        ClearData();
        {
            for (int i = 0; i < detailList.Count; i++)
            {
                // The army config is looked up by armyID, and the list index maps straight to a
                // slot, so entry i fills slot i+1.
                var config = DatabaseManager.ArmyDatabase.GetArmyCfg(detailList[i].armyID);
                var t = dictItem[itemList[i]];
                itemList[i].SetActive(true);
                t.ImgIcon.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(config.res2).pathWithName;
                t.Lbl_Level.text = "Lv." + config.level;
                t.Lbl_Num.text = MathUtil.SetDiamondNum(detailList[i].armyNum);
            }
        }
    }
    /// <summary>
    /// 我的防守队伍
    /// </summary>
    /// <param name="detailList"></param>
    public void SetData(List<Soldier> detailList)
    {
        ClearData();
        {
            for (int i = 0; i < detailList.Count; i++)
            {
                 // Here soldier_id is cast to eArmyType and the config is found by type, unlike
                 // the Rect variant, which passes the id to GetArmyCfg.
                 var config = DatabaseManager.ArmyDatabase.GetArmyCfgByType((eArmyType)detailList[i].soldier_id);
                var t = dictItem[itemList[i]];
                itemList[i].SetActive(true);
                t.ImgIcon.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(config.res2).pathWithName;
                t.Lbl_Level.text = "Lv." + config.level;

                int soldierNum = detailList[i].soldier_num;

                // For soldier_id 401 the shown count is replaced: 0 when
                // SiegeDataBase.GetRecoveTime(1030401) is true and 1 when it is false. Other ids
                // show soldier_num unchanged.
                if (detailList[i].soldier_id == 401 && DatabaseManager.SiegeDataBase.GetRecoveTime(1030401))
                {
                    soldierNum = 0;
                }
                else if (detailList[i].soldier_id == 401 && !DatabaseManager.SiegeDataBase.GetRecoveTime(1030401))
                {
                    soldierNum = 1;
                }

                t.Lbl_Num.text = MathUtil.SetDiamondNum(soldierNum);
            }
        }
    }
    public void SetData(List<SoldierDetail> detailList)
    {
        ClearData();
        {
            for (int i = 0; i < detailList.Count; i++)
            {
                // Of the three overloads in this class, this is the only one that stops after the
                // fifth entry.
                if (i > itemList.Count - 1)
                {
                    break;
                }
                // SoldierDetail carries its own config, so no database lookup is needed.
                var config = detailList[i].config;
                itemList[i].SetActive(true);
                var t = dictItem[itemList[i]];
                t.ImgIcon.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(config.res2).pathWithName;
                t.Lbl_Level.text = "Lv." + config.level;
                t.Lbl_Num.text = MathUtil.SetDiamondNum(detailList[i].armyCount);
            }
        }
    }
    /// <summary>
    /// 设置士兵数量
    /// </summary>
    public void SetArmyNum()
    {
        {
            for (int i = 0; i < detailList.Count; i++)
            {
                var t = dictItem[itemList[i]];
                t.BgNum.SetActive(true);
                t.Lbl_Num.text = MathUtil.SetDiamondNum(detailList[i].armyCount);
            }
        }
    }

    public void Clear()
    {
        // Destroys the wrapped GameObject, not just this wrapper, so the slot fields then refer to
        // destroyed objects.
        GameObject.Destroy(objs);
    }
}
/// <summary>
/// Handles the same layout as FiveArmyDetailItem but without the background toggle, and takes icons
/// from each config's icon id rather than res2.
/// </summary>
public class FiveArmyDetailRectItem
{
    private GameObject objs;
    private Transform trans;
    /// <summary>
    /// 父节点
    /// </summary>
    private Transform parentTrans;

    /// <summary>
    /// 第一个奥祖的节点
    /// </summary>
    private GameObject ArmyItem1;

    /// <summary>
    /// 第二个奥祖的节点
    /// </summary>
    private GameObject ArmyItem2;

    /// <summary>
    /// 第三个
    /// </summary>
    private GameObject ArmyItem3;

    /// <summary>
    /// 第四个
    /// </summary>
    private GameObject ArmyItem4;
    /// <summary>
    /// 第五个
    /// </summary>
    private GameObject ArmyItem5;
    private UISprite ImgIcon;
    private GameObject BgLevel;
    private GameObject BgNum;

    private UILabel Lbl_Level;
    private UILabel Lbl_Num;
    /// <summary>
    /// 为了方便控制每个节点下面对应的字典
    /// </summary>
    private Dictionary<GameObject, ArmyItemConfig> dictItem = new Dictionary<GameObject, ArmyItemConfig>();
    /// <summary>
    /// 根据id顺序，
    /// </summary>
    private List<GameObject> itemList = new List<GameObject>();

    private List<SoldierDetail> detailList = new List<SoldierDetail>();

    public FiveArmyDetailRectItem(GameObject go)
    {
        objs = go;
        trans = go.transform;

        ArmyItem1 = trans.Find("ArmyItem1").gameObject;
        itemList.Add(ArmyItem1);
        SetItemConfig(ArmyItem1, "ArmyItem1");
        ArmyItem2 = trans.Find("ArmyItem2").gameObject;
        itemList.Add(ArmyItem2);
        SetItemConfig(ArmyItem2, "ArmyItem2");
        ArmyItem3 = trans.Find("ArmyItem3").gameObject;
        itemList.Add(ArmyItem3);
        SetItemConfig(ArmyItem3, "ArmyItem3");
        ArmyItem4 = trans.Find("ArmyItem4").gameObject;
        itemList.Add(ArmyItem4);
        SetItemConfig(ArmyItem4, "ArmyItem4");
        ArmyItem5 = trans.Find("ArmyItem5").gameObject;
        itemList.Add(ArmyItem5);
        SetItemConfig(ArmyItem5, "ArmyItem5");
    }
    //初始化配置
    private void SetItemConfig(GameObject go, string parent)
    {
        parentTrans = trans.Find(parent);
        ImgIcon = parentTrans.Find("ImgIcon").GetComponent<UISprite>();
        BgLevel = parentTrans.Find("BgLevel").gameObject;
        BgNum = parentTrans.Find("BgNum").gameObject;
        Lbl_Level = parentTrans.Find("BgLevel").Find("Lbl_Level").GetComponent<UILabel>();
        Lbl_Num = parentTrans.Find("BgNum").Find("Lbl_Num").GetComponent<UILabel>();
        dictItem.Add(go, new ArmyItemConfig(ImgIcon, BgLevel, BgNum, Lbl_Level, Lbl_Num));
    }
    /// <summary>
    /// 清除所有的节点显示
    /// </summary>
    public void ClearData()
    {
        // Only the five slots are hidden, because this variant has no background to toggle.
        ArmyItem1.SetActive(false);
        ArmyItem2.SetActive(false);
        ArmyItem3.SetActive(false);
        ArmyItem4.SetActive(false);
        ArmyItem5.SetActive(false);

    }


    /// <summary>
    /// 现场
    /// </summary>
    /// <param name="detailList"></param>
    public void SetData(List<BattleSoldier> detailList)
    {
        ClearData();
        {
            for (int i = 0; i < detailList.Count; i++)
            {
                var config = DatabaseManager.ArmyDatabase.GetArmyCfg(detailList[i].armyID);
                var t = dictItem[itemList[i]];
                itemList[i].SetActive(true);
                // Uses config.icon for the ArtsConfig lookup, the one difference from
                // FiveArmyDetailItem's battle overload.
                t.ImgIcon.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(config.icon).pathWithName;
                t.Lbl_Level.text = "Lv." + config.level;
                t.Lbl_Num.text = MathUtil.SetDiamondNum(detailList[i].armyNum);
            }
        }
    }
    /// <summary>
    /// 我的防守队伍
    /// </summary>
    /// <param name="detailList"></param>
    public void SetData(List<Soldier> detailList)
    {
        ClearData();
        {
            for (int i = 0; i < detailList.Count; i++)
            {
                 // Looks the config up directly by soldier_id and shows soldier_num as is, with no
                 // special case for id 401.
                 var config = DatabaseManager.ArmyDatabase.GetArmyCfg(detailList[i].soldier_id);
                var t = dictItem[itemList[i]];
                itemList[i].SetActive(true);
                t.ImgIcon.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(config.icon).pathWithName;
                t.Lbl_Level.text = "Lv." + config.level;
                t.Lbl_Num.text = MathUtil.SetDiamondNum(detailList[i].soldier_num);
            }
        }
    }
    public void SetData(List<SoldierDetail> detailList)
    {
        ClearData();
        {
            for (int i = 0; i < detailList.Count; i++)
            {
                // Stops after the fifth entry, the number of slots.
                if (i > itemList.Count - 1)
                {
                    break;
                }
                var config = detailList[i].config;
                itemList[i].SetActive(true);
                var t = dictItem[itemList[i]];
                t.ImgIcon.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(config.icon).pathWithName;
                t.Lbl_Level.text = "Lv." + config.level;
                t.Lbl_Num.text = MathUtil.SetDiamondNum(detailList[i].armyCount);
            }
        }
    }
    /// <summary>
    /// 设置士兵数量
    /// </summary>
    public void SetArmyNum()
    {
        {
            for (int i = 0; i < detailList.Count; i++)
            {
                var t = dictItem[itemList[i]];
                t.BgNum.SetActive(true);
                t.Lbl_Num.text = MathUtil.SetDiamondNum(detailList[i].armyCount);
            }
        }
    }

    public void Clear()
    {
        // Destroys the GameObject passed to the constructor.
        GameObject.Destroy(objs);
    }
}
