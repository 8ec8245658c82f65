/*
 * Lets the player pick unworn equipment to break into dust. The picks live in
 * EquipmentDatabase.DecomposeEquipList, which Enable empties, each tile's Spr_Check mirrors and
 * ShowDust sums. The decompose button sends the request only when the list holds something, and
 * message 7110, heard only while the view is open, rebuilds the tiles.
 */
using System.Collections.Generic;
using Dragon;
using UnityEngine;

/// <summary>
/// Takes old equipment apart for magic dust (EquipmentConfig dust a piece): the pieces not worn
/// as DecomposeEquipItem tiles; a click picks or drops one (EquipmentDatabase.DecomposeEquipList,
/// which SplitEquipmentReq sends), the dust they give shows below, and Decompose sends them. The
/// answer (6021) refreshes the list on 7110. Back returns to the forge screen that sent the player
/// here for dust.
/// </summary>
[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class EquipmentDecomposeView : View, IMessage
{
    private UIGrid mGrid;
    private UILabel mLabDust;
    private List<DecomposeEquipItem> itemList = new List<DecomposeEquipItem>();

    protected override void Start()
    {
        mGrid = GetChild("Center/ScrollView/Grid").GetComponent<UIGrid>();
        mLabDust = GetChild("Bottom/Lab_Dust").GetComponent<UILabel>();
        GetChild("Top/Title/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("Decompose");
        GetChild("Bottom/Btn_Decompose/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("Decompose");
        UIEventListener.Get(GetChild("Bottom/Btn_Decompose")).onClick = OnClickDecompose;
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;
    }

    protected override void Enable(params object[] data)
    {
        Message.instance.Add(7110, this);
        // Emptied so the list agrees with the tiles, which all start unchecked.
        DatabaseManager.EquipmentDatabase.DecomposeEquipList.Clear();
        ShowList();
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(7110, this);
        Clear();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        ShowList();
    }

    private void ShowList()
    {
        Clear();
        EquipmentDatabase database = DatabaseManager.EquipmentDatabase;
        foreach (PBEquipment equipment in database.GetEquipListByType(0))
        {
            // Worn pieces (iswear 1) get no tile and can't be picked.
            if (equipment.iswear == 1)
            {
                continue;
            }
            GameObject go = PoolManager.Instance.GetAtPool("View", "DecomposeEquipItem", mGrid.transform);
            DecomposeEquipItem item = new DecomposeEquipItem(go);
            item.SetData(database.GetEquipmentConfig(equipment.id), equipment, OnClickItem);
            // Pooled tiles may come back checked; hiding the mark keeps it matching an unpicked
            // tile.
            go.transform.Find("Spr_Check").gameObject.SetActive(false);
            itemList.Add(item);
        }
        mGrid.Reposition();
        ShowDust();
    }

    private void OnClickItem(DecomposeEquipItem item, PBEquipment equipment)
    {
        List<int> picked = DatabaseManager.EquipmentDatabase.DecomposeEquipList;
        GameObject check = item.transform.Find("Spr_Check").gameObject;
        // The mark is the only record of a tile's state, so each click adds or removes the id by
        // whether it is shown, then flips it.
        if (check.activeSelf)
        {
            picked.Remove(item.equipID);
        }
        else
        {
            picked.Add(item.equipID);
        }
        check.SetActive(!check.activeSelf);
        ShowDust();
    }

    private void ShowDust()
    {
        // E.g. picks giving dust 20 and 35 show 55; no picks show 0.
        int dust = 0;
        foreach (int id in DatabaseManager.EquipmentDatabase.DecomposeEquipList)
        {
            dust += DatabaseManager.EquipmentDatabase.GetEquipmentConfig(id).dust;
        }
        mLabDust.text = string.Format(LanguageManager.Instance.GetLanguage("DecomposeDust"), dust);
    }

    private void OnClickDecompose(GameObject go)
    {
        // With nothing picked, only the alert shows and no request reaches the server.
        if (DatabaseManager.EquipmentDatabase.DecomposeEquipList.Count == 0)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("DecomposeNone"), 260);
            return;
        }
        Client.Instance.ClientSender.SplitEquipmentReq();
    }

    private void Clear()
    {
        foreach (DecomposeEquipItem item in itemList)
        {
            // Each tile disposes itself; the list is then emptied so a repeat Clear does nothing.
            item.Dispose();
        }
        itemList.Clear();
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("EquipmentDecomposeView");
        // Back goes to EquipmentForgeView rather than the main view.
        UIManager.Instance.ShowView("EquipmentForgeView");
    }
}
