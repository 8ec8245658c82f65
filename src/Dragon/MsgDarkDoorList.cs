/*
 * Pairs a status int with an id int in a protobuf-net message; both are optional varints that are
 * omitted when 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message MsgDarkDoorList, as HomeBuildLogic.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="MsgDarkDoorList")]
    public partial class MsgDarkDoorList : IExtensible
    {
        private int _status = default(int);
        /// <summary>
        /// A status of 0 is never written and reads back as 0; negative values are valid ints but
        /// take ten bytes on the wire.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="status", DataFormat=DataFormat.TwosComplement)]
        public int status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        private int _id = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
