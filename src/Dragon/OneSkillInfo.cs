/*
 * Defines the skill messages. OneSkillInfo describes one skill by id, type and two time values.
 * AllSkillInfo gathers a list of them together with the miUp fields and optional begintime,
 * endtime and needtime. UserSkillInfoAck wraps one AllSkillInfo as the reply to the empty
 * UserSkillInfoReq, and UserSkillUpgradeReq sends an oper, a miSkillType and a ctl. Every type is
 * a protobuf-net contract whose wire layout is fixed by its ProtoMember tags, and each keeps
 * unknown fields in its own extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OneSkillInfo")]
    public class OneSkillInfo : global::ProtoBuf.IExtensible
    {
        
        private int _iSkillID;
        private int _iSkillType;
        private int _iConTime;
        private int _iColdTime;
        /// <summary>
        /// All four OneSkillInfo members are required, so every entry always carries all of them,
        /// zeros included.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"iSkillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iSkillID
        {
            get { return _iSkillID; }
            set { _iSkillID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"iSkillType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iSkillType
        {
            get { return _iSkillType; }
            set { _iSkillType = value; }
        }
        /// <summary>
        /// iConTime and iColdTime are plain ints, and the contract attaches no unit or range to
        /// them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"iConTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iConTime
        {
            get { return _iConTime; }
            set { _iConTime = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"iColdTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iColdTime
        {
            get { return _iColdTime; }
            set { _iColdTime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
        
    /// <summary>
    /// The list sits under tag 1 and the scalar members take tags 2 to 7. The tags, not the
    /// declaration order, decide the wire layout.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllSkillInfo")]
    public class AllSkillInfo : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// Created once with the object and never replaced. protobuf-net appends decoded entries to
        /// this instance, and the entries keep their wire order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<OneSkillInfo> _oneSkillInfo = new global::System.Collections.Generic.List<OneSkillInfo>();
        /// <summary>
        /// Each OneSkillInfo is written as its own length-delimited tag-1 field, and an empty list
        /// writes nothing. An ack that lists no skills still decodes to an empty list, never to
        /// null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"oneSkillInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<OneSkillInfo> oneSkillInfo
        {
            get { return _oneSkillInfo; }
        }
    
        private int _miUpID;
        private int _miUpType;
        private int _miUpTime;
        private int _begintime;
        private int _endtime;
        private int _needtime;
        /// <summary>
        /// The three miUp fields are required, so they are always written, even when they are 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"miUpID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int miUpID
        {
            get { return _miUpID; }
            set { _miUpID = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"miUpType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int miUpType
        {
            get { return _miUpType; }
            set { _miUpType = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"miUpTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int miUpTime
        {
            get { return _miUpTime; }
            set { _miUpTime = value; }
        }
        /// <summary>
        /// begintime, endtime and needtime are optional with a default of 0, so a value of 0 is
        /// never sent and a missing one reads as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"begintime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        public int begintime
        {
            get { return _begintime; }
            set { _begintime = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        public int endtime
        {
            get { return _endtime; }
            set { _endtime = value; }
        }
        /// <summary>
        /// needtime is decoded on its own; nothing in this class derives it from begintime and
        /// endtime.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"needtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        public int needtime
        {
            get { return _needtime; }
            set { _needtime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
        
    /// <summary>
    /// Carries no members, so it encodes to zero bytes unless extension fields were set.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserSkillInfoReq")]
    public class UserSkillInfoReq : global::ProtoBuf.IExtensible
    {
        
        private global::ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
        
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserSkillInfoAck")]
    public class UserSkillInfoAck : global::ProtoBuf.IExtensible
    {
        
        private AllSkillInfo _allSkillInfo;
        /// <summary>
        /// Required, so an ack is expected to carry an allSkillInfo, which is a nested message
        /// written length-delimited under tag 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"allSkillInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public AllSkillInfo allSkillInfo
        {
            get { return _allSkillInfo; }
            set { _allSkillInfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
        
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserSkillUpgradeReq")]
    public class UserSkillUpgradeReq : global::ProtoBuf.IExtensible
    {
        
        private int _oper;
        private int _miSkillType;
        private int _ctl;
        /// <summary>
        /// oper, miSkillType and ctl are all required and always written, so a value of 0 is sent
        /// explicitly rather than left off.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"oper", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int oper
        {
            get { return _oper; }
            set { _oper = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"miSkillType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int miSkillType
        {
            get { return _miSkillType; }
            set { _miSkillType = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ctl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ctl
        {
            get { return _ctl; }
            set { _ctl = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
    
}
