/*
 * Builds a client request that carries a legion type, an attribute type and a boolean value as
 * fields 1 to 3, all optional.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message SetTrainLegionSateReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="SetTrainLegionSateReq")]
    public partial class SetTrainLegionSateReq : IExtensible
    {
        private int _legionType = default(int);
        /// <summary>
        /// Zero is the default and is left off the wire, so the server sees an unset type and type
        /// 0 the same way.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="legionType", DataFormat=DataFormat.TwosComplement)]
        public int legionType
        {
            get { return this._legionType; }
            set { this._legionType = value; }
        }

        private int _attributeType = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="attributeType", DataFormat=DataFormat.TwosComplement)]
        public int attributeType
        {
            get { return this._attributeType; }
            set { this._attributeType = value; }
        }

        private bool _value = default(bool);
        /// <summary>
        /// False is the default and is not written, so sending false relies on the server reading a
        /// missing field as false.
        /// </summary>
        [DefaultValue(default(bool)), ProtoMember(3, IsRequired=false, Name="value", DataFormat=DataFormat.Default)]
        public bool value
        {
            get { return this._value; }
            set { this._value = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
