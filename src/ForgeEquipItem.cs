using System.Collections.Generic;
using UnityEngine;

public class ForgeEquipItem
{
    public UISprite icon;
    public UISprite colorBg;
    public UILabel numLab;

    public GameObject go;

    /// <summary>
    /// Filled by SetData with the owned equipment matching cfg.id, so SetData must run before
    /// isHave or the count label are used.
    /// </summary>
    public List<Dragon.PBNewEquipment> haveEquipList;

    public int needNum;

    public EquipmentNewConfig cfg;

    public ForgeEquipItem (GameObject go)
    {
        this.go = go;

        // The icon sprite sits on the root object itself, while the quality background and count
        // label are found as named children.
        icon = go.transform.GetComponent<UISprite> ();
        colorBg = go.transform.Find ("qualityBg").GetComponent<UISprite> ();
        numLab = go.transform.Find ("num").GetComponent<UILabel> ();

        UIEventListener.Get (go).onClick = OnClick;
    }

    void OnClick (GameObject go)
    {
        // Relies on SetData having set cfg; sends only the config id.
        Message.instance.Send (MessageID.SHOW_PRE_EQUIP_INFO, cfg.id);
    }

    public bool isHave ()
    {
        // Owning exactly the needed amount counts as enough, e.g. 2 owned of 2 needed returns
        // true.
        if (haveEquipList.Count >= needNum)
        {
            return true;
        }

        return false;
    }

    public void SetData (EquipmentNewConfig cfg, int needNum)
    {
        this.cfg = cfg;
        this.needNum = needNum;

        icon.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig> (cfg.icon).pathWithName;
        colorBg.spriteName = DatabaseManager.EquipmentDatabase.GetItemBgSpr ((eItemQuality)(byte)cfg.color);
        haveEquipList = DatabaseManager.EquipmentDatabase.GetAllHaveNewEquipList (cfg.id);

        // Only a zero count turns red, so 0/3 shows red while 1/3 keeps the normal colour.
        string color = haveEquipList.Count == 0 ? "[ff0000]" : "[F7DEA2]";
        numLab.text = color + haveEquipList.Count + "[F7DEA2]/" +  needNum;
    }

    public void Clear ()
    {
        if (go != null)
        {
            // Hands the object back to the pool under the same key name.
            PoolManager.Instance.AddToPool ("Spr_PreEquipItem", go);
        }
    }


}
