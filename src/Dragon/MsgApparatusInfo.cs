/*
 * Describes one entry by a type, a count, a repeated list of ints under place and a recove value,
 * all as varint fields in a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message MsgApparatusInfo, as SiegeDataBase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="MsgApparatusInfo")]
    public partial class MsgApparatusInfo : IExtensible
    {
        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        private int _num = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="num", DataFormat=DataFormat.TwosComplement)]
        public int num
        {
            get { return this._num; }
            set { this._num = value; }
        }

        /// <summary>
        /// The member is not packed, so each int is written as its own tag-3 field; the list starts
        /// empty and decoding adds to it.
        /// </summary>
        private readonly List<int> _place = new List<int>();
        [ProtoMember(3, Name="place", DataFormat=DataFormat.TwosComplement)]
        public List<int> place
        {
            get { return this._place; }
        }

        /// <summary>
        /// Like the other optional ints, 0 is the default and is not written, so a 0 and an absent
        /// value look the same to the receiver.
        /// </summary>
        private int _recove = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="recove", DataFormat=DataFormat.TwosComplement)]
        public int recove
        {
            get { return this._recove; }
            set { this._recove = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
