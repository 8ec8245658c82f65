/*
 * Pairs two integers, iID and iIndex, as protobuf fields 1 and 2, and protobuf-net serializes them
 * by these tags.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message AllDragonInfo, as DragonCliffDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="AllDragonInfo")]
    public partial class AllDragonInfo : IExtensible
    {
        private int _iID = default(int);
        /// <summary>
        /// Both fields default to zero and are left off the wire at zero, so a decoded zero may be
        /// an explicit zero or an absent field. Because the encoding is two's complement rather
        /// than zigzag, a negative value costs ten bytes.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="iID", DataFormat=DataFormat.TwosComplement)]
        public int iID
        {
            get { return this._iID; }
            set { this._iID = value; }
        }

        private int _iIndex = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="iIndex", DataFormat=DataFormat.TwosComplement)]
        public int iIndex
        {
            get { return this._iIndex; }
            set { this._iIndex = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
