/*
 * Defines a protobuf-net request that carries a single optional integer under tag 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message ClearRedPointReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="ClearRedPointReq")]
    public partial class ClearRedPointReq : IExtensible
    {
        /// <summary>
        /// Left off the wire when zero, so a type of 0 and an empty message encode to the same zero
        /// bytes.
        /// </summary>
        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
