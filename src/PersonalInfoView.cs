using UnityEngine;

/// <summary>
/// A lord's profile (CheckPlayerInfo, 1121, hands it over in message 8036): head, name, alliance,
/// levels, battle power and its rank, kills and losses, and the signature. On the player's own
/// profile the head can be changed (ThaneChangeIconView comes back here and asks again) and the
/// signature rewritten (ChangeSign, 1122).
/// </summary>
[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class PersonalInfoView : View, IMessage
{
    private PersonInfoStruct info;

    protected override void Start()
    {
        GetChild("Top/Lbl_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("PersonalInfo");
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = go => UIManager.Instance.Back();
        UIEventListener.Get(GetChild("Center/Btn_ChangeIcon")).onClick = go => UIManager.Instance.ShowView("ThaneChangeIconView");
        UIEventListener.Get(GetChild("Center/Btn_Sign")).onClick = OnClickSign;
    }

    protected override void Enable(params object[] data)
    {
        Message.instance.Add(8036, this);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(8036, this);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        info = (PersonInfoStruct)data[0];
        GameUtils.SetHead((int)info.icon, info.uid, GetChild("Center/Head"), 118);
        SetLabel("Center/Lbl_Name", info.nickname);
        SetLabel("Center/Lbl_Alliance", string.IsNullOrEmpty(info.allianceName) ? LanguageManager.Instance.GetLanguage("NotJoinAlliance") : info.allianceName);
        SetLabel("Center/Lbl_Level", LanguageManager.Instance.GetLanguage("LEVEL") + info.userLevel);
        SetLabel("Center/Lbl_CityLevel", LanguageManager.Instance.GetLanguage("CASTLE_LEVEL_DES") + info.cityLevel);
        SetLabel("Center/Lbl_Power", MathUtil.SetDiamondNum(info.fightValue));
        SetLabel("Center/Lbl_Rank", info.fightRank.ToString());
        SetLabel("Center/Lbl_Kill", info.elimination.ToString());
        SetLabel("Center/Lbl_Dead", info.casualty.ToString());
        GetChild("Center/Inp_Sign").GetComponent<UIInput>().value = info.sign;
        GetChild("Center/Btn_ChangeIcon").SetActive(info.isSelf);
        GetChild("Center/Btn_Sign").SetActive(info.isSelf);
    }

    private void SetLabel(string path, string text)
    {
        GetChild(path).GetComponent<UILabel>().text = text;
    }

    private void OnClickSign(GameObject go)
    {
        Client.Instance.ClientSender.ChangeSign(GameUtils.StringToBytes(GetChild("Center/Inp_Sign").GetComponent<UIInput>().value));
    }
}
