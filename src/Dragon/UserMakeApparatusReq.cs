/*
 * Request body of four integers (type, id, num and ctl), each encoded as a varint under tags 1 to
 * 4.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserMakeApparatusReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserMakeApparatusReq")]
    public partial class UserMakeApparatusReq : IExtensible
    {
        /// <summary>
        /// Each of the four fields is dropped from the output when it is 0, so a request with every
        /// field at 0 serializes to zero bytes.
        /// </summary>
        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        private int _id = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        /// <summary>
        /// num is a plain int with no range check here. A value of 5 costs two bytes (0x18 0x05),
        /// while a negative value costs eleven.
        /// </summary>
        private int _num = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="num", DataFormat=DataFormat.TwosComplement)]
        public int num
        {
            get { return this._num; }
            set { this._num = value; }
        }

        private int _ctl = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="ctl", DataFormat=DataFormat.TwosComplement)]
        public int ctl
        {
            get { return this._ctl; }
            set { this._ctl = value; }
        }

        /// <summary>
        /// Unknown fields read from a peer are kept here and written back out when this instance is
        /// serialized again.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
