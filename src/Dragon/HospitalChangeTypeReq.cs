/*
 * A request holding one int that picks a soldier type, sent as an optional varint at tag 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message HospitalChangeTypeReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="HospitalChangeTypeReq")]
    public partial class HospitalChangeTypeReq : IExtensible
    {
        /// <summary>
        /// Zero is the default and is not written, so choosing type zero sends an empty message
        /// that the receiver reads back as zero.
        /// </summary>
        private int _soldierType = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="soldierType", DataFormat=DataFormat.TwosComplement)]
        public int soldierType
        {
            get { return this._soldierType; }
            set { this._soldierType = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
