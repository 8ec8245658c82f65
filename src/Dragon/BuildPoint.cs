/*
 * Holds one BuildPoint entry, as BigMapInfoAck lists them, with three varint ints iType, iX and iY
 * at fields 1 to 3.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message BuildPoint, as MiniMapAlliance.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="BuildPoint")]
    public partial class BuildPoint : IExtensible
    {
        private int _iType = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="iType", DataFormat=DataFormat.TwosComplement)]
        public int iType
        {
            get { return this._iType; }
            set { this._iType = value; }
        }

        /// <summary>
        /// Under TwosComplement a negative value costs ten bytes, while a value such as 100 takes
        /// one byte after tag 0x10; 0 is skipped.
        /// </summary>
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

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
