using UnityEngine;

/// <summary>
/// The great dragon on the world map (MapMonsterView hands its tile on): its name, what it is, its HP, the
/// power it asks for and where it is; an alliance rallies against it (Rally opens the rally's time), a
/// lord without one is told so; a tap on the mask closes it.
/// </summary>
[UIAttribute(Layer = UILayer.Pupop)]
public class MapGreatDragonView : View
{
    private int posX;
    private int posY;

    protected override void Start()
    {
        GetChild("Center/Btn_Mass/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("Mass");
        UIEventListener.Get(GetChild("Center/Btn_Mass")).onClick = OnClickMass;
        UIEventListener.Get(GetChild("Center/Mask")).onClick = OnClickBack;
    }

    protected override void Enable(params object[] data)
    {
        posX = (int)data[0];
        posY = (int)data[1];
        MapData mapData = DatabaseManager.MapDatabase.GetMapData(posX, posY, false);
        MapMonsterData dragon = mapData == null ? null : mapData.mapMonster;
        if (dragon == null)
        {
            return;
        }
        GetChild("Center/Lab_Name").GetComponent<UILabel>().text = dragon.Name;
        GetChild("Center/Lab_Des").GetComponent<UILabel>().text = dragon.Des;
        GetChild("Center/Lab_Hp").GetComponent<UILabel>().text = string.Format("{0}: {1}/{2}", LanguageManager.Instance.GetLanguage("FightDragonHpTitle"),
            dragon.battleHP, dragon.originalHP);
        GetChild("Center/Lab_Power").GetComponent<UILabel>().text = dragon.config.fightValue > 0
            ? string.Format(LanguageManager.Instance.GetLanguage("RecommendPower"), MathUtil.SetDiamondNum(dragon.config.fightValue)) : string.Empty;
        GetChild("Center/Lab_Pos").GetComponent<UILabel>().text = "X:" + posX + " Y:" + posY;
    }

    private void OnClickMass(GameObject go)
    {
        if (string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId))
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("GreatDragonMassTip"), 260);
            return;
        }
        UIManager.Instance.HideView("MapGreatDragonView");
        UIManager.Instance.ShowView("MassTimeView", posX, posY);
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("MapGreatDragonView");
    }
}
