/*
 * Describes one mail as a protobuf-net message of sixteen optional fields. Text-like values travel
 * as raw byte arrays, counts and flags as varint integers, and the nested ResourceData and
 * MailRankList messages hold the reward and ranking parts. No field is required, so a member
 * missing from the data keeps its initializer value, which is null, zero or an empty list. The arg
 * list is the only repeated field; it is filled by appending one entry per tag-12 value in wire
 * order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message MailInfo, as InformationDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="MailInfo")]
    public partial class MailInfo : IExtensible
    {
        /// <summary>
        /// Byte arrays are stored exactly as received, with no text decoding here. Turning them
        /// into strings is left to the caller, and the caller must also handle null.
        /// </summary>
        private byte[] _sMailID = null;
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="sMailID", DataFormat=DataFormat.Default)]
        public byte[] sMailID
        {
            get { return this._sMailID; }
            set { this._sMailID = value; }
        }

        private int _nType = default(int);
        /// <summary>
        /// TwosComplement means a plain varint: small non-negative values take one or two bytes,
        /// but any negative value takes ten. Because DefaultValue is zero, a zero is not written,
        /// so a zero and an absent field read back the same.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="nType", DataFormat=DataFormat.TwosComplement)]
        public int nType
        {
            get { return this._nType; }
            set { this._nType = value; }
        }

        private byte[] _sName = null;
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="sName", DataFormat=DataFormat.Default)]
        public byte[] sName
        {
            get { return this._sName; }
            set { this._sName = value; }
        }

        private byte[] _sDescribe = null;
        [DefaultValue(null), ProtoMember(4, IsRequired=false, Name="sDescribe", DataFormat=DataFormat.Default)]
        public byte[] sDescribe
        {
            get { return this._sDescribe; }
            set { this._sDescribe = value; }
        }

        private byte[] _sContent = null;
        [DefaultValue(null), ProtoMember(5, IsRequired=false, Name="sContent", DataFormat=DataFormat.Default)]
        public byte[] sContent
        {
            get { return this._sContent; }
            set { this._sContent = value; }
        }

        private byte[] _sSenderName = null;
        [DefaultValue(null), ProtoMember(6, IsRequired=false, Name="sSenderName", DataFormat=DataFormat.Default)]
        public byte[] sSenderName
        {
            get { return this._sSenderName; }
            set { this._sSenderName = value; }
        }

        private int _nSenderIcon = default(int);
        [DefaultValue(default(int)), ProtoMember(7, IsRequired=false, Name="nSenderIcon", DataFormat=DataFormat.TwosComplement)]
        public int nSenderIcon
        {
            get { return this._nSenderIcon; }
            set { this._nSenderIcon = value; }
        }

        private int _nSendTime = default(int);
        /// <summary>
        /// nSendTime and sSendTime (tag 9) are independent fields. Nothing in this class keeps them
        /// consistent, so either one may be set without the other.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(8, IsRequired=false, Name="nSendTime", DataFormat=DataFormat.TwosComplement)]
        public int nSendTime
        {
            get { return this._nSendTime; }
            set { this._nSendTime = value; }
        }

        private byte[] _sSendTime = null;
        [DefaultValue(null), ProtoMember(9, IsRequired=false, Name="sSendTime", DataFormat=DataFormat.Default)]
        public byte[] sSendTime
        {
            get { return this._sSendTime; }
            set { this._sSendTime = value; }
        }

        /// <summary>
        /// This field has no initializer, so it is null unless tag 10 appears in the data. Readers
        /// should test for null before use.
        /// </summary>
        private ResourceData _tReward;
        [DefaultValue(null), ProtoMember(10, IsRequired=false, Name="tReward", DataFormat=DataFormat.Default)]
        public ResourceData tReward
        {
            get { return this._tReward; }
            set { this._tReward = value; }
        }

        /// <summary>
        /// The nested list message is null when tag 11 is absent. This differs from arg below,
        /// whose list always exists.
        /// </summary>
        private MailRankList _tRank;
        [DefaultValue(null), ProtoMember(11, IsRequired=false, Name="tRank", DataFormat=DataFormat.Default)]
        public MailRankList tRank
        {
            get { return this._tRank; }
            set { this._tRank = value; }
        }

        /// <summary>
        /// The list is get-only and created once, so the deserializer appends into it. Reading into
        /// an instance that already holds entries adds to them rather than replacing them, and an
        /// empty list writes nothing.
        /// </summary>
        private readonly List<byte[]> _arg = new List<byte[]>();
        [ProtoMember(12, Name="arg", DataFormat=DataFormat.Default)]
        public List<byte[]> arg
        {
            get { return this._arg; }
        }

        private int _nRead = default(int);
        [DefaultValue(default(int)), ProtoMember(13, IsRequired=false, Name="nRead", DataFormat=DataFormat.TwosComplement)]
        public int nRead
        {
            get { return this._nRead; }
            set { this._nRead = value; }
        }

        private int _nGive = default(int);
        [DefaultValue(default(int)), ProtoMember(14, IsRequired=false, Name="nGive", DataFormat=DataFormat.TwosComplement)]
        public int nGive
        {
            get { return this._nGive; }
            set { this._nGive = value; }
        }

        private long _messageid = default(long);
        /// <summary>
        /// Like the int fields, this long is a varint of up to ten bytes, and zero is left off the
        /// wire.
        /// </summary>
        [DefaultValue(default(long)), ProtoMember(15, IsRequired=false, Name="messageid", DataFormat=DataFormat.TwosComplement)]
        public long messageid
        {
            get { return this._messageid; }
            set { this._messageid = value; }
        }

        private long _llSendUid = default(long);
        [DefaultValue(default(long)), ProtoMember(16, IsRequired=false, Name="llSendUid", DataFormat=DataFormat.TwosComplement)]
        public long llSendUid
        {
            get { return this._llSendUid; }
            set { this._llSendUid = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
