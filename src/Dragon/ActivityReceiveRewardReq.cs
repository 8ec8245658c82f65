/*
 * Encodes three optional ints, id, type and index, as tags 1 to 3. Any of them left at 0 is
 * dropped, so a request with all three at 0 serializes to no fields at all.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message ActivityReceiveRewardReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="ActivityReceiveRewardReq")]
    public partial class ActivityReceiveRewardReq : IExtensible
    {
        /// <summary>
        /// id is a varint int, so negative ids cost ten bytes on the wire.
        /// </summary>
        private int _id = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        /// <summary>
        /// type is stored as given, and nothing here limits it to a range.
        /// </summary>
        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        /// <summary>
        /// An index of 0 and an unset index encode the same way.
        /// </summary>
        private int _index = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="index", DataFormat=DataFormat.TwosComplement)]
        public int index
        {
            get { return this._index; }
            set { this._index = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
