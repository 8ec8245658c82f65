/*
 * Request with one int type at tag 1; type 0 is left off the wire, so type 0 and an empty request
 * encode the same.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message WishReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="WishReq")]
    public partial class WishReq : IExtensible
    {
        private int _type = default(int);
        /// <summary>
        /// Varint on the wire; no range is checked before sending.
        /// </summary>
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
