using Dragon;

/// <summary>
/// The alliance's buildings on the world map as the server answers: the list and score (opening the
/// construct screen when asked from the manage screen), putting one down, its details, its status before
/// a march, demolishing, sending a garrison march home, a building's change on the map, a super-resource
/// point's gatherers, the fortress's land, upgrading.
/// </summary>
public partial class ClientReceiver
{
    [Packet(2012)]
    public void AllianceBuildAck(short messageId, byte[] data)
    {
        AllianceBuildAck ack = UnitySocket.Deserialize<AllianceBuildAck>(data);
        if (ack == null || ack.result.no != 0)
        {
            return;
        }
        DatabaseManager.AllianceBuildDatabase.BuildSucceed(ack.score);
        DatabaseManager.AllianceBuildDatabase.SetData(ack.allianceBuildList);
        if (UIManager.Instance.IsShowView("AllianceManageView"))
        {
            UIManager.Instance.HideView("AllianceManageView");
            UIManager.Instance.ShowView("AllianceConstructView");
        }
    }

    [Packet(2081)]
    public void AllianceBuildPutDownAck(short messageId, byte[] data)
    {
        AllianceBuildPutDownAck ack = UnitySocket.Deserialize<AllianceBuildPutDownAck>(data);
        if (ack == null || ack.result.no != 0)
        {
            ErrorCode(ack == null ? 0 : ack.result.no);
            return;
        }
        DatabaseManager.AllianceBuildDatabase.BuildSucceed(ack.score);
    }

    [Packet(2080)]
    public void AllianceBuildInfoAck(short messageId, byte[] data)
    {
        AllianceBuildInfoAck ack = UnitySocket.Deserialize<AllianceBuildInfoAck>(data);
        if (ack != null && ack.result.no == 0)
        {
            DatabaseManager.AllianceBuildDatabase.AllianceBuildInfoAck(ack);
        }
    }

    [Packet(2082)]
    public void AllianceBuildAttStatusAck(short messageId, byte[] data)
    {
        AllianceBuildAttStatusAck ack = UnitySocket.Deserialize<AllianceBuildAttStatusAck>(data);
        if (ack != null && ack.result.no == 0)
        {
            DatabaseManager.AllianceBuildDatabase.AllianceBuildAttStatusAck(ack);
        }
    }

    [Packet(2083)]
    public void AllianceBuildDelAck(short messageId, byte[] data)
    {
        AllianceBuildDelAck ack = UnitySocket.Deserialize<AllianceBuildDelAck>(data);
        if (ack != null && ack.result.no != 0)
        {
            ErrorCode(ack.result.no);
        }
    }

    [Packet(2084)]
    public void AllianceBuildArmyBackAck(short messageId, byte[] data)
    {
        AllianceBuildArmyBackAck ack = UnitySocket.Deserialize<AllianceBuildArmyBackAck>(data);
        if (ack != null && ack.result.no == 0)
        {
            Message.instance.Send(9052, 1, ack.sMarchKey);
        }
    }

    /// <summary>
    /// An alliance building on the map put down or changed (type 1, 2) or gone (3); its details, when
    /// open, are asked for again (9051).
    /// </summary>
    [Packet(2561)]
    public void MapAllianceBuildPush(short messageId, byte[] data)
    {
        MapAllianceBuildPush push = UnitySocket.Deserialize<MapAllianceBuildPush>(data);
        if (push != null && push.build != null)
        {
            DatabaseManager.MapDatabase.SetMapAllianceBuild(push.build, push.type);
            Message.instance.Send(9051, push.build.sBuildKey);
        }
    }

    /// <summary>A super-resource point and its gatherers: AllianceResourceView shows them.</summary>
    [Packet(2090)]
    public void AllianceResourceInfoRes(short messageId, byte[] data)
    {
        AllianceResourceInfoRes res = UnitySocket.Deserialize<AllianceResourceInfoRes>(data);
        if (res != null && res.result.no == 0)
        {
            UIManager.Instance.ShowView("AllianceResourceView");
            Message.instance.Send(global::Command.MSG_ALLIANCE_RESOURCE_INFO, res.resourcecollectinfo, res.memscollectinfo, false);
        }
    }

    /// <summary>The land of the alliance's fortress the castle stands in, as asked (2085) or pushed (2089).</summary>
    [Packet(2085)]
    public void AllianceBuildPlusAck(short messageId, byte[] data)
    {
        AllianceBuildPlusAck ack = UnitySocket.Deserialize<AllianceBuildPlusAck>(data);
        if (ack != null && ack.result.no == 0)
        {
            DatabaseManager.AllianceBuildDatabase.AllianceBuildPlusPush(ack.allianceBuildPlusInfo);
        }
    }

    [Packet(2089)]
    public void AllianceBuildPlusPush(short messageId, byte[] data)
    {
        AllianceBuildPlusPush push = UnitySocket.Deserialize<AllianceBuildPlusPush>(data);
        if (push != null)
        {
            DatabaseManager.AllianceBuildDatabase.AllianceBuildPlusPush(push.allianceBuildPlusInfo);
        }
    }

    [Packet(2087)]
    public void AllianceBuildUpgradeAck(short messageId, byte[] data)
    {
        AllianceBuildUpgradeAck ack = UnitySocket.Deserialize<AllianceBuildUpgradeAck>(data);
        if (ack == null || ack.result.no != 0)
        {
            ErrorCode(ack == null ? 0 : ack.result.no);
            return;
        }
        DatabaseManager.AllianceBuildDatabase.LevelUpSucceed();
    }
}
