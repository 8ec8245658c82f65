/*
 * Defines the forge information reply and the MsgForgeEquipmentInfo block it shares with
 * ForgeEquipmentRes. UserForgeInfoRes carries a required result and magic, an optional info block,
 * and two repeated lists, material and smithylist, which start empty and are filled in place on
 * decode. MsgForgeEquipmentInfo holds a required time and need, plus an optional equip and cigid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgForgeEquipmentInfo")]
    public class MsgForgeEquipmentInfo : global::ProtoBuf.IExtensible
    {
        
        private int _time;
        private int _need;
        private PBNewEquipment _equip;
        private int _cigid;
        /// <summary>
        /// time and need are required, so both are written even when 0, and the contract attaches
        /// no unit to them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"need", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int need
        {
            get { return _need; }
            set { _need = value; }
        }
        /// <summary>
        /// Optional: it is null when no equipment is attached, and in that case tag 3 is left out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public PBNewEquipment equip
        {
            get { return _equip; }
            set { _equip = value; }
        }
        /// <summary>
        /// A cigid of 0 matches the declared default and is not sent, so readers see 0 for both a
        /// zero value and a missing one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cigid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        public int cigid
        {
            get { return _cigid; }
            set { _cigid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
        
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserForgeInfoRes")]
    public class UserForgeInfoRes : global::ProtoBuf.IExtensible
    {
        
        private Result _result;
        private MsgForgeEquipmentInfo _info;
        /// <summary>
        /// Readonly and filled by Add during decoding. An empty list writes no tag-3 fields.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Material> _material = new global::System.Collections.Generic.List<Material>();
        private int _magic;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Null whenever the reply omits tag 2, so check it before reading time or need.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public MsgForgeEquipmentInfo info
        {
            get { return _info; }
            set { _info = value; }
        }
        [global::ProtoBuf.ProtoMember(3, Name=@"material", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Material> material
        {
            get { return _material; }
        }
    
        /// <summary>
        /// Required, so magic is always written; protobuf-net places it by its tag 4, between
        /// material and smithylist.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"magic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int magic
        {
            get { return _magic; }
            set { _magic = value; }
        }

        /// <summary>
        /// The blacksmith's offer (EquipmentDatabase.SetFreshEquipment, asked again by SendRefreshSmithTime).
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBSmithyEquipment> _smithylist = new global::System.Collections.Generic.List<PBSmithyEquipment>();
        /// <summary>
        /// Each PBSmithyEquipment is its own length-delimited tag-5 field. Entries decode in the
        /// order sent and are appended to the list created with the object.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name=@"smithylist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBSmithyEquipment> smithylist
        {
            get { return _smithylist; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
    
}
