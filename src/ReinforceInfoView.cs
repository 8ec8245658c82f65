using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The reinforcements standing in the player's city, opened from the alliance's home screen: asked for
/// with ReinforceStatusReq (type 1, the player's uid); EmbassyDatabase tells them (RECRUIT_TIME) with
/// their soldiers and the room of the player's embassy. The list is EmbassyView's.
/// </summary>
[UIAttribute(Layer = UILayer.Secondary, IsFull = true)]
public class ReinforceInfoView : EmbassyView
{
    protected override int ListMessage { get { return (int)MessageID.RECRUIT_TIME; } }

    protected override string ItemPath { get { return "Center/ReinforceItem"; } }

    protected override void Enable(params object[] data)
    {
        base.Enable(data);
        long uid = DatabaseManager.PlayerDatabase.Player.uid;
        DatabaseManager.EmbassyDatabase.currentId = uid;
        Client.Instance.ClientSender.ReinforceStatusReq(1, null, uid);
    }

    /// <summary>RECRUIT_TIME: the reinforcements, their soldiers, the embassy's room and its state.</summary>
    public override void RecvMsg(int cmd, params object[] data)
    {
        if (cmd != (int)MessageID.RECRUIT_TIME)
        {
            return;
        }
        SetRows((List<EmbassyData>)data[0]);
        SetCount((int)data[1], (int)data[2]);
    }

    protected override void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("ReinforceInfoView");
    }
}
