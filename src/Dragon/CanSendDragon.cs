/*
 * Describes one CanSendDragon entry for protobuf-net with iPlaceNum, iLevel, llUID and sName as
 * optional fields 1 to 4. Each property only reads or writes its backing field.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message CanSendDragon, as DragonCliffDatabase.cs and DragonGiveView.cs use it.
    /// </summary>
    [Serializable, ProtoContract(Name="CanSendDragon")]
    public partial class CanSendDragon : IExtensible
    {
        /// <summary>
        /// Zero is omitted on write, so an entry with iPlaceNum 0 carries no field 1 and still
        /// reads back as 0.
        /// </summary>
        private int _iPlaceNum = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="iPlaceNum", DataFormat=DataFormat.TwosComplement)]
        public int iPlaceNum
        {
            get { return this._iPlaceNum; }
            set { this._iPlaceNum = value; }
        }

        private int _iLevel = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="iLevel", DataFormat=DataFormat.TwosComplement)]
        public int iLevel
        {
            get { return this._iLevel; }
            set { this._iLevel = value; }
        }

        /// <summary>
        /// Written as a 64-bit varint; field 3 with wire type 0 gives the tag 0x18.
        /// </summary>
        private long _llUID = default(long);
        [DefaultValue(default(long)), ProtoMember(3, IsRequired=false, Name="llUID", DataFormat=DataFormat.TwosComplement)]
        public long llUID
        {
            get { return this._llUID; }
            set { this._llUID = value; }
        }

        /// <summary>
        /// Raw bytes, not decoded in this class; null is skipped on write.
        /// </summary>
        private byte[] _sName = null;
        [DefaultValue(null), ProtoMember(4, IsRequired=false, Name="sName", DataFormat=DataFormat.Default)]
        public byte[] sName
        {
            get { return this._sName; }
            set { this._sName = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
