/*
 * Defines the forge request and its reply. The request always sends an id and an oper, plus an
 * optional guid and a repeated guidlist. The reply echoes oper and may carry forge state in info,
 * along with cost and add values. All encoding comes from the protobuf-net attributes, and each
 * class holds unknown fields in its own extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ForgeEquipmentReq")]
    public class ForgeEquipmentReq : global::ProtoBuf.IExtensible
    {
        
        private int _id;
        private int _oper;
        private long _guid;
        /// <summary>
        /// Readonly and exposed without a setter. protobuf-net fills it by calling Add on this
        /// instance, so callers fill it the same way rather than replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<long> _guidlist = new global::System.Collections.Generic.List<long>();
        /// <summary>
        /// TwosComplement encodes the int as a plain varint, so a negative id costs ten bytes on
        /// the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"oper", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int oper
        {
            get { return _oper; }
            set { _oper = value; }
        }
        /// <summary>
        /// Since 0 is the declared default, a guid of 0 is not written and reads back as 0. A guid
        /// of 0 therefore cannot be told apart from an absent one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long guid
        {
            get { return _guid; }
            set { _guid = value; }
        }
        /// <summary>
        /// Each entry is written as its own tag-4 varint, because the list is not marked packed. An
        /// empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name=@"guidlist", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<long> guidlist
        {
            get { return _guidlist; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
        
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ForgeEquipmentRes")]
    public class ForgeEquipmentRes : global::ProtoBuf.IExtensible
    {
        
        private Result _result;
        private int _oper;
        private MsgForgeEquipmentInfo _info;
        private ResourceData _cost;
        private ResourceData _add;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Required here, unlike oper in the speed-up reply, so it is always written even when it
        /// is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"oper", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int oper
        {
            get { return _oper; }
            set { _oper = value; }
        }
        /// <summary>
        /// Null whenever the reply omits tag 3; see MsgForgeEquipmentInfo for the layout of the
        /// block.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public MsgForgeEquipmentInfo info
        {
            get { return _info; }
            set { _info = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public ResourceData cost
        {
            get { return _cost; }
            set { _cost = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"add", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public ResourceData add
        {
            get { return _add; }
            set { _add = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
    
}
