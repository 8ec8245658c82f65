/*
 * Shows a popup of alliance flag choices taken from the flag config and lets the player buy a new
 * flag with diamonds. Start caches the child objects and wires the mask to close the view and the
 * diamond button to open recharge and close. ShowView uses those cached fields, so it relies on
 * Start having run first. Each flag item's first child stores its config key as the click
 * parameter. OnClickModify reads that key, checks the price against the player's diamonds, then
 * records the icon, sends the change request and hides the view.
 */
using System.Collections.Generic;
using UnityEngine;
using Dragon;
[UIAttribute(Layer = UILayer.Secondary, CommandType = typeof(AllianceModifyFlagViewCommand))]
public class AllianceModifyFlagView : View
{
  
    private GameObject _Mask;
    private GameObject _FlagItem;
    private UIGrid _Grid;
    private UILabel _DiamondLab;
    private UILabel _LabelTitleFlag;
    private GameObject _DiamondBtn;


    protected override void Start()
    {
        _Mask = GetChild("Center/Panel/Mask");
        _Grid = GetChild("Center/ScrowView/Grid").GetComponent<UIGrid>();
        _FlagItem = GetChild("Center/FlagItem");
        _DiamondLab = GetChild("Top/TitleInfo/Btn_Diamond/Label").GetComponent<UILabel>();
        _LabelTitleFlag = GetChild("Center/Panel/LabelTitleFlag").GetComponent<UILabel>();
        _DiamondBtn = GetChild("Top/TitleInfo/Btn_Diamond");
        _LabelTitleFlag.text = LanguageManager.Instance.GetLanguage("ALLIANCE_SELECT_FLAG");
        UIEventListener.Get(_Mask).onClick += OnClickReturn;
        UIEventListener.Get(_DiamondBtn).onClick += OnClickDiamond;
    }

    private void OnClickDiamond(GameObject go)
    {
        DatabaseManager.RechargeDatabase.ShowRecharge();
        UIManager.Instance.HideView<AllianceModifyFlagView>("AllianceModifyFlagView");
    }

    public void ShowView()
    {
        // Clears earlier items so that repeated calls rebuild the grid rather than add to it.
        Expand.DestroyAllItemImmediately(_Grid);
        Dictionary<int, AllianceFlagConfig> flagConfigInfo = DatabaseManager.AllianceDatabase.AllianceFlagConfig;
        // Reads config keys 1 through Count, so a config with 3 entries is read at keys 1, 2 and
        // 3; the same i becomes the click parameter.
        for (int i = 1; i <= flagConfigInfo.Count; i++)
        {
            GameObject item = GameObject.Instantiate(_FlagItem);
            item.SetActive(true);
            TransformUtil.Reset(item.transform, _Grid.transform);
            int icon = flagConfigInfo[i].icon;

            item.transform.Find("Icon").gameObject.GetComponent<UISprite>().spriteName = icon.ToString();
            GameObject nowFlag = item.transform.GetChild(0).gameObject;
            // Hides the clickable price overlay on the flag the alliance already uses, and shows
            // it on every other flag.
            nowFlag.SetActive(i != DatabaseManager.AllianceDatabase.getFlagIdx(DatabaseManager.AllianceDatabase.MyAllianceData.info.flag));
            UIEventListener listener = UIEventListener.Get(nowFlag);
            listener.parameter = i;
            // Uses plain assignment, which replaces any handler already on the listener.
            listener.onClick = OnClickModify;
            nowFlag.transform.GetChild(1).gameObject.GetComponent<UILabel>().text = flagConfigInfo[i].price.ToString();
        }
        _Grid.Reposition();
        _DiamondLab.text = MathUtil.SetDiamondNum(DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
    }

    private void OnClickReturn(GameObject go)
    {
        Debuger.Log("OnClickWeal");
        UIManager.Instance.HideView<AllianceModifyFlagView>("AllianceModifyFlagView");
    }

    protected override void Enable(params object[] data)
    {
       
    }


    private void OnClickModify(GameObject go)
    {
        Debuger.Log("Modify");
        int idx = (int)UIEventListener.Get(go).parameter;
        Dictionary<int,AllianceFlagConfig> config = DatabaseManager.AllianceDatabase.AllianceFlagConfig;
        int flagId = config[idx].id;
        int price = config[idx].price;
        // Only when the diamond check passes for this price is anything recorded or sent.
        // curFlagId takes the icon value, while the request carries the config id.
        if (MathUtil.CheckUpDiamond(price))
        {
            DatabaseManager.AllianceDatabase.curFlagId = config[idx].icon;
            // 请求改变旗帜
            Client.Instance.ClientSender.AllianceModifyFlag(flagId);
            UIManager.Instance.HideView<AllianceModifyFlagView>("AllianceModifyFlagView");
        }
    }

 

 

}
