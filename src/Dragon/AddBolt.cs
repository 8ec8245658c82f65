/*
 * Wraps one integer, oper, sent as protobuf field 1 in two's-complement varint form.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message AddBolt, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="AddBolt")]
    public partial class AddBolt : IExtensible
    {
        private int _oper = default(int);
        /// <summary>
        /// A zero oper equals DefaultValue and is not written, so the receiver cannot tell a zero
        /// operation from an absent one.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="oper", DataFormat=DataFormat.TwosComplement)]
        public int oper
        {
            get { return this._oper; }
            set { this._oper = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
