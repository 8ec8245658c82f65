/*
 * Describes one entry through five optional fields: the integers iBuildID, iX and iY, a byte array
 * sBuildKey and an integer status, each tagged with a fixed protobuf field number.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message AllianceBuildList, as MilitaryMassBuildItem.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="AllianceBuildList")]
    public partial class AllianceBuildList : IExtensible
    {
        private int _iBuildID = default(int);
        /// <summary>
        /// Zero matches DefaultValue and is omitted when writing, so a reader cannot tell an
        /// explicit zero from a missing field. iX and iY follow the same rule.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="iBuildID", DataFormat=DataFormat.TwosComplement)]
        public int iBuildID
        {
            get { return this._iBuildID; }
            set { this._iBuildID = value; }
        }

        private int _iX = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="iX", DataFormat=DataFormat.TwosComplement)]
        public int iX
        {
            get { return this._iX; }
            set { this._iX = value; }
        }

        private int _iY = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="iY", DataFormat=DataFormat.TwosComplement)]
        public int iY
        {
            get { return this._iY; }
            set { this._iY = value; }
        }

        private byte[] _sBuildKey = null;
        /// <summary>
        /// Raw bytes travel as a length-delimited field. Null is the default and is not written,
        /// but an empty array is still written with length zero and decodes as an empty array.
        /// </summary>
        [DefaultValue(null), ProtoMember(4, IsRequired=false, Name="sBuildKey", DataFormat=DataFormat.Default)]
        public byte[] sBuildKey
        {
            get { return this._sBuildKey; }
            set { this._sBuildKey = value; }
        }

        private int _status = default(int);
        /// <summary>
        /// A negative value takes ten bytes in two's-complement varint encoding, because the format
        /// is not zigzag.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(5, IsRequired=false, Name="status", DataFormat=DataFormat.TwosComplement)]
        public int status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
