/*
 * Describes one hospital death record as six protobuf-net fields: a byte id, an int send time with
 * a byte form of it, a list of HospitalDeadSoldier entries, a list of byte arguments and an int
 * read value. Scalars and byte arrays skip their defaults on write, and the two lists are never
 * null and write nothing when empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message HospitalDead, as InformationDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="HospitalDead")]
    public partial class HospitalDead : IExtensible
    {
        private byte[] _id = null;
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.Default)]
        public byte[] id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        /// <summary>
        /// The numeric time and its byte form at tag 3 are sent independently; nothing here keeps
        /// them in step.
        /// </summary>
        private int _sendtime = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="sendtime", DataFormat=DataFormat.TwosComplement)]
        public int sendtime
        {
            get { return this._sendtime; }
            set { this._sendtime = value; }
        }

        private byte[] _sendtimestr = null;
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="sendtimestr", DataFormat=DataFormat.Default)]
        public byte[] sendtimestr
        {
            get { return this._sendtimestr; }
            set { this._sendtimestr = value; }
        }

        private readonly List<HospitalDeadSoldier> _list = new List<HospitalDeadSoldier>();
        [ProtoMember(4, Name="list", DataFormat=DataFormat.Default)]
        public List<HospitalDeadSoldier> list
        {
            get { return this._list; }
        }

        /// <summary>
        /// Each element is one length-prefixed field repeated under tag 5, in list order.
        /// </summary>
        private readonly List<byte[]> _arg = new List<byte[]>();
        [ProtoMember(5, Name="arg", DataFormat=DataFormat.Default)]
        public List<byte[]> arg
        {
            get { return this._arg; }
        }

        /// <summary>
        /// Zero, the default, isn't written, so a record read as zero can't be told from one where
        /// the field was absent.
        /// </summary>
        private int _read = default(int);
        [DefaultValue(default(int)), ProtoMember(6, IsRequired=false, Name="read", DataFormat=DataFormat.TwosComplement)]
        public int read
        {
            get { return this._read; }
            set { this._read = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
