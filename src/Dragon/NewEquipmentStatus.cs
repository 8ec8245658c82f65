using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Where a new equipment piece is (PBNewEquipment.status): the bag lists take status 0, worn
    /// equipment is status 1 and a piece still being forged is status 2 (EquipmentDatabase).
    /// </summary>
    [ProtoContract(Name="NewEquipmentStatus")]
    public enum NewEquipmentStatus
    {
        [ProtoEnum(Name="STATUS_BAG")]
        STATUS_BAG = 0,

        [ProtoEnum(Name="STATUS_EQUIP")]
        STATUS_EQUIP = 1,

        [ProtoEnum(Name="STATUS_FORGING")]
        STATUS_FORGING = 2,
    }
}
