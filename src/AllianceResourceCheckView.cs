/*
 * Popup view that shows an alliance building's name and a button to look up the alliance that owns
 * it. Start caches the labels and binds the mask to close the view and the detail button to the
 * search. Enable subscribes to RESOURCECHECK_UPDATE and greys the button on a cross-server map,
 * and Dormancy unsubscribes. Data arrives through RecvMsg. A detail click on a cross-server map
 * shows an alert; otherwise it records this view in the alliance database and searches by alliance
 * name.
 */
using System.Collections.Generic;
using UnityEngine;
using Dragon;

[UIAttribute(Layer = UILayer.Pupop, IsFull = false)]
public class AllianceResourceCheckView : View, IMessage
{
    UILabel Lbl_Title;
    UILabel Lbl_Info;
    UILabel Lbl_Detail;

    string allianceId;
    string allianceName;
    UISprite btn;
    bool isCross;
	protected override void Start()
	{
        Lbl_Title = GetChild("Center/Spr_Title/Lbl_Title").GetComponent<UILabel>();
        Lbl_Detail = GetChild("Center/Btn_AllianceDetail/Lbl_Detail").GetComponent<UILabel>();
        Lbl_Info = GetChild("Center/Lbl_Info").GetComponent<UILabel>();
        Lbl_Detail.text = LanguageManager.Instance.GetLanguage("AllianceParticulars");
        Lbl_Info.text = LanguageManager.Instance.GetLanguage("AllianceResource_Info");

        // Assigning onClick with = replaces any handler already on these objects rather than
        // adding to it.
        UIEventListener.Get(GetChild("Center/Mask")).onClick = OnclickBack;
        UIEventListener.Get(GetChild("Center/Btn_AllianceDetail")).onClick = OnclickCheckAlliance;
        btn = GetChild("Center/Btn_AllianceDetail").GetComponent<UISprite>();
    }

	protected override void Enable(params object[] data)
	{
		Message.instance.Add((int)MessageID.RESOURCECHECK_UPDATE, this);
        isCross = DatabaseManager.WorldMapDatabase.isCrossServer;
        // The cross-server flag is read again on every Enable, and the button uses the
        // "NCommonGrey" atlas when it is set.
        var _atlasName = isCross ? "NCommonGrey" : "NCommon";
        btn.atlas = ResourceManager.instance.GetAtlas("NCommon", _atlasName);
    }

	protected override void Dormancy()
	{
		Message.instance.Remove((int)MessageID.RESOURCECHECK_UPDATE, this);
	}

    void SetData(int bid, string allianceId, string allianceName)
    {
        this.allianceId = allianceId;
        this.allianceName = allianceName;

        AllianceBuildingConfig config = DatabaseManager.AllianceBuildDatabase.GetBuildConfig(bid);
        // The title is the localized text of the building config's name key for the received
        // building id.
        Lbl_Title.text = LanguageManager.Instance.GetLanguage(config.name.ToString());
    }

    void OnclickBack(GameObject go)
    {
        UIManager.Instance.HideView("AllianceResourceCheckView");
    }

    void OnclickCheckAlliance(GameObject go)
    {
        // isCross is the value read at the last Enable, not a fresh check at click time.
        if (isCross)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("CrossClickAllianceDes"), 260);
            return;
        }
        DatabaseManager.AllianceDatabase.allianceInviteView = "AllianceResourceCheckView";
        Client.Instance.ClientSender.SearchAlliance(allianceName, null);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            case (int) MessageID.RESOURCECHECK_UPDATE:
                {
                    // The payload must be an int building id, a string alliance id and a string
                    // alliance name, in that order. Other types make the casts throw.
                    SetData((int)data[0], (string)data[1], (string)data[2]);
                    break;
                }
        }
    }
}
