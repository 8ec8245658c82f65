/*
 * A popup that lists pooled toggle rows, either equipment properties or suits depending on isSuit
 * (0 or 1). It marks the row matching the id it was opened with and lets the player pick another.
 * OK reopens the shop view with the original type id and the chosen property id; tapping the
 * background mark only closes the popup. Both exits return the rows to the pool, so Enable builds
 * the list from scratch each time.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 选择要配置的装备属性
/// </summary>
[UIAttribute(Layer = UILayer.Pupop, IsFull = true)]
public class EquipSelectEquipView : View, IMessage
{
    private UILabel _LabTitle;
    private GameObject _BtnBack;
    private UIGrid _grid;
    private string selectStr;
    private List<GameObject> itemList;
    int isSuit =0;
    int proId;
    int typeId;
    GameObject mark;

    protected override void Start()
    {
        selectStr = LanguageManager.Instance.GetLanguage("SelectEquipPro");
        _LabTitle = GetChild("Top/Spr_Title/Lab_Title").GetComponent<UILabel>();
        _LabTitle.text = LanguageManager.Instance.GetLanguage("SelectTitle");
        _BtnBack = GetChild("Bottom/Btn_Enter");
        _BtnBack.transform.Find("Lable").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("OK");
        _grid = GetChild("Top/EquipTypeSelect/EquipTypeScrollView/Grid").GetComponent<UIGrid>();
        mark = GetChild("Top/Bg/BgMark");
        UIEventListener.Get(_BtnBack).onClick += OnClickBack;
        UIEventListener.Get(mark).onClick += OnClickMark;
    }

    /// <summary>
    /// Rows are built before the incoming ids are read; then the row whose name equals proId shows
    /// its Mark. data needs at least two ints, type id then property id; with fewer, typeId and
    /// proId keep their values from the previous opening.
    /// </summary>
    protected override void Enable(params object[] data)
    {
        itemList = new List<GameObject>();
        Refesh();
        CreateItem();
        if (data.Length > 1)
        {
            typeId = (int)data[0];
            proId = (int)data[1];
        }
        if (itemList.Count > 0)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                if (itemList[i].name.Equals(proId.ToString()))
                {
                    itemList[i].transform.Find("Mark").gameObject.SetActive(true);
                }
            }
        }
	}

    private void Refesh()
    {
    }

    /// <summary>
    /// 创建项
    /// </summary>
    private void CreateItem()
    {
        // Property rows are named by their index into EquipProDic, so OnClickItem can parse the
        // name back into the property id.
        if (isSuit.Equals(0))
        {
            for (int i = 0; i < DatabaseManager.EquipmentDatabase.EquipProDic.Count; i++)
            {
                GameObject go = PoolManager.Instance.GetAtPool("View", "EquipTypeItem", _grid.transform);
                string name = DatabaseManager.EquipmentDatabase.EquipProDic[i];
                go.transform.Find("Lab_Type").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage(name);
                go.name = i.ToString();
                UIEventListener.Get(go).onClick += OnClickItem;
                itemList.Add(go);
            }
        }
        else if (isSuit.Equals(1))
        {
            // Suit configs are fetched by ids 1 through Count. Rows alternate background sprites
            // in pairs through SetBg, and each row is named after its config id.
            for (int i = 1; i < DatabaseManager.EquipmentDatabase.SuitConfigs.Count + 1; i++)
            {
                var cfg = DatabaseManager.EquipmentDatabase.GetSuitConfig(i);
                GameObject go = PoolManager.Instance.GetAtPool("View", "EquipTypeItem", _grid.transform);
                go.transform.GetComponent<UISprite>().spriteName = SetBg(i) == 0 ? "list_di1" : "list_di2";
                go.transform.Find("Lab_Type").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage(cfg.name.ToString());
                go.name = cfg.id.ToString();
                UIEventListener.Get(go).onClick += OnClickItem;
                itemList.Add(go);
            }
        }
        _grid.Reposition();
    }

    /// <summary>
    /// Hides itself before reopening the shop view with the stored typeId and the selected proId,
    /// then returns the rows to the pool.
    /// </summary>
    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView(ViewsConfig.EquipSelectEquipView);
        UIManager.Instance.ShowView(ViewsConfig.EquipShopView, typeId, proId);
        ClearData();
    }

    private void OnClickMark(GameObject go)
    {
        UIManager.Instance.HideView(ViewsConfig.EquipSelectEquipView);
        ClearData();
    }

    /// <summary>
    /// 点击项
    /// </summary>
    /// <param name="go"></param>
    void OnClickItem(GameObject go)
    {
        // Only one Mark is visible at a time: all are cleared before the clicked row's Mark is
        // shown. The parsed proId is kept for OnClickBack.
        proId = int.Parse(go.name);
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].transform.Find("Mark").gameObject.SetActive(false);
        }
        go.transform.Find("Mark").gameObject.SetActive(true);
    }

    /// <param name="i"></param>
    private int SetBg(int i)
    {
        // Groups indices in pairs: i mod 4 of 0 or 1 gives 0, and 2 or 3 gives 1, so i = 1, 2, 3,
        // 4 map to 0, 1, 1, 0.
        int value = i % 4;
        switch(value)
        {
            case 0:
                return 0;
            case 1:
                return 0;
            case 2:
                return 1;
            case 3:
                return 1;
        }
        return value;
    }

    /// <summary>
    /// Each row's Mark is hidden and its click handler removed before pooling, so a reused row
    /// starts unselected and carries no old handler.
    /// </summary>
    private void ClearData()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            GameObject go = itemList[i];

            go.transform.Find("Mark").gameObject.SetActive(false);
            UIEventListener.Get(go).onClick = null;
            PoolManager.Instance.AddToPool("EquipTypeItem", go);
           
        }
        itemList.Clear();
    }

    #region Messages

    public void RecvMsg(int cmd, params object[] data)
    {

    }

    #endregion
}
