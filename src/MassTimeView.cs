/*
 * Popup for picking how long a gather stays open. Start parses the massTime parameter into four
 * values and labels four buttons with them; Enable stores the target tile passed by the caller. A
 * button click maps the button's name to one of those values and sums the capacity parameters of
 * the barrack and the siege factory. It then closes the popup and opens BattleView in ArmyMass
 * mode with the target, the capacity and the chosen time.
 */
using UnityEngine;
using System.Collections.Generic;

[UIAttribute(Layer = UILayer.Pupop)]
public class MassTimeView : View,IMessage
{
    private string[] massTimeArray;
    private int posX, posY;

    protected override void Start()
    {
        string massTimeString = LanguageManager.Instance.GetParameter("massTime");
        // The first and last characters of the parameter are dropped as enclosing delimiters, so a
        // value shaped like [a,b,c,d] splits into four entries. Fewer than four entries makes the
        // later index lookups throw.
        massTimeString = massTimeString.Remove(0, 1);
        massTimeString = massTimeString.Remove(massTimeString.Length - 1, 1);
        massTimeArray = massTimeString.Split(',');

        GameObject btn = GetChild("Center/Btn_5");
        UIEventListener.Get(btn).onClick = OnClickBtn;
        UILabel passTxt = btn.GetComponentInChildren<UILabel>();
        passTxt.text = string.Format(LanguageManager.Instance.GetLanguage("MassBtnTime"), massTimeArray[0]);
        btn = GetChild("Center/Btn_10");
        UIEventListener.Get(btn).onClick = OnClickBtn;
        passTxt = btn.GetComponentInChildren<UILabel>();
        passTxt.text = string.Format(LanguageManager.Instance.GetLanguage("MassBtnTime"), massTimeArray[1]);
        btn = GetChild("Center/Btn_30");
        UIEventListener.Get(btn).onClick = OnClickBtn;
        passTxt = btn.GetComponentInChildren<UILabel>();
        passTxt.text = string.Format(LanguageManager.Instance.GetLanguage("MassBtnTime"), massTimeArray[2]);
        btn = GetChild("Center/Btn_60");
        UIEventListener.Get(btn).onClick = OnClickBtn;
        passTxt = btn.GetComponentInChildren<UILabel>();
        passTxt.text = string.Format(LanguageManager.Instance.GetLanguage("MassBtnTime"), massTimeArray[3]);

        UILabel msg = GetChild("Center/Spr_Title/Lab_Title").GetComponent<UILabel>();
        msg.text=LanguageManager.Instance.GetLanguage("MassTimeTitle");

        msg = GetChild("Center/Lab_Msg").GetComponent<UILabel>();
        msg.text=LanguageManager.Instance.GetLanguage("MassTimeMsg");

        //遮罩
        UIEventListener.Get(GetChild("Center/Mask")).onClick = OnClickBack;
    }

    protected override void Enable(params object[] data)
    {
        // data must hold two boxed ints, target x then y; unboxing any other type throws.
        posX = (int)data[0];
        posY = (int)data[1];
    }

    protected override void Dormancy()
    {

    }

    private void OnClickBtn(GameObject go)
    {
        int time = 0;
        // The button name selects the index into massTimeArray. A name that matches none leaves
        // time at 0, and a non-numeric entry makes int.Parse throw.
        if (go.name == "Btn_5")
        {
            time = int.Parse(massTimeArray[0]);
        }
        else if (go.name == "Btn_10")
        {
            time = int.Parse(massTimeArray[1]);
        }
        else if (go.name == "Btn_30")
        {
            time = int.Parse(massTimeArray[2]);
        }
        else if (go.name == "Btn_60")
        {
            time = int.Parse(massTimeArray[3]);
        }

        int totalBtCount = 0;
        // The first config parameter of each building is taken as its count; a missing building
        // contributes 0. A barrack value of 5 and no siege factory give 5.
        BuildingData barrackBuilding = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.Barrack_Type);
        if (barrackBuilding != null)
        {
            List<float> btParameter = barrackBuilding.config.parameter;
            totalBtCount = (int)btParameter[0];
        }

        int totalSbCount = 0;
        BuildingData siegeBuilding = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.SiegeFactory_Type);
        if (siegeBuilding != null)
        {
            List<float> sbParameter = siegeBuilding.config.parameter;
            totalSbCount = (int)sbParameter[0];
        }

        UIManager.Instance.HideView("MassTimeView");
        string btnTxt = LanguageManager.Instance.GetLanguage("MapOperateAttack");
        // The two counts go to BattleView as one combined number: 5 and 2 give 7.
        UIManager.Instance.ShowView("BattleView", posX, posY, btnTxt, BattleType.ArmyMass, totalBtCount+totalSbCount, time);
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("MassTimeView");
    }

    public void RecvMsg(int cmd, params object[] data)
    {
    }
}
