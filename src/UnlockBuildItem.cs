/*
 * Wraps one pooled list row that shows a building's icon, name and description with a build
 * button. The constructor caches the child widgets, sets the button label and wires its click.
 * SetData binds a BuildingConfig and a callback, and a click passes the stored building type to
 * that callback. Clear returns the row object to the pool.
 */
using System;
using UnityEngine;

public class UnlockBuildItem
{
    private GameObject gameObject;
    private Transform transform;
    private UISprite icon;
    private UILabel name;
    private UILabel des;

    private eBuildingType type;
    private Action<eBuildingType> action;

    public UnlockBuildItem(GameObject go)
    {
        gameObject = go;
        transform = gameObject.transform;
        icon = transform.Find("Spr_icon").GetComponent<UISprite>();
        name = transform.Find("Lab_name").GetComponent<UILabel>();
        des = transform.Find("Lab_des").GetComponent<UILabel>();
        UIEventListener.Get(transform.Find("Btn_Build").gameObject).onClick = this.OnClickBtn;

        //按钮标签
        UILabel label = transform.Find("Btn_Build/label").GetComponent<UILabel>();
        label.text = LanguageManager.Instance.GetLanguage("BUILDLABEL");
    }

    public void SetData(BuildingConfig cfg, Action<eBuildingType> action)
    {
        ArtsConfig artCfg = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.upicon);
        // If no art config is found, the icon sprite is left unchanged.
        if(artCfg != null)
        {
            icon.spriteName = artCfg.pathWithName;
        }
        name.text = LanguageManager.Instance.GetLanguage(cfg.name.ToString());
        // Stronghold takes its text from the description key and other buildings from des; either
        // way, <br> markers become line breaks.
        if (cfg.buildingType == (int)eBuildingType.Stronghold)
        {
            des.text = LanguageManager.Instance.GetLanguage(cfg.description.ToString()).Replace("<br>", "\n");
        }
        else
        {
            des.text = LanguageManager.Instance.GetLanguage(cfg.des.ToString()).Replace("<br>", "\n");
        }
        type = (eBuildingType)cfg.buildingType;
        this.action = action;
    }

    private void OnClickBtn(GameObject go)
    {
        if(action != null)
        {
            action(type);
        }
    }

    public void Clear()
    {
        PoolManager.Instance.AddToPool("UnlockBuildItem", gameObject);
        gameObject = null;
    }
}
