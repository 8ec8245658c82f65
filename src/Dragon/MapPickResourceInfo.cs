/*
 * Describes one map entry as a protobuf-net message: two int fields, raw mid bytes, a repeated
 * list of FinanceInfo, and an int ruid. Every field is optional. The list is get-only and filled
 * by appending, while the other members keep their null or zero initializers when their tags are
 * absent. MapPickResourcePush nests this message as its info.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message MapPickResourceInfo, as MapDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="MapPickResourceInfo")]
    public partial class MapPickResourceInfo : IExtensible
    {
        private int _iX = default(int);
        /// <summary>
        /// The iX and iY fields are separate optional varints. A zero in either one is omitted on
        /// write and restored as zero on read.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="iX", DataFormat=DataFormat.TwosComplement)]
        public int iX
        {
            get { return this._iX; }
            set { this._iX = value; }
        }

        private int _iY = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="iY", DataFormat=DataFormat.TwosComplement)]
        public int iY
        {
            get { return this._iY; }
            set { this._iY = value; }
        }

        private byte[] _mid = null;
        /// <summary>
        /// The mid bytes are kept raw and stay null when tag 3 is absent.
        /// </summary>
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="mid", DataFormat=DataFormat.Default)]
        public byte[] mid
        {
            get { return this._mid; }
            set { this._mid = value; }
        }

        /// <summary>
        /// Entries are appended in wire order, one per tag-4 sub-message. Deserializing into an
        /// instance that already holds entries adds to them.
        /// </summary>
        private readonly List<FinanceInfo> _resourceInfo = new List<FinanceInfo>();
        [ProtoMember(4, Name="resourceInfo", DataFormat=DataFormat.Default)]
        public List<FinanceInfo> resourceInfo
        {
            get { return this._resourceInfo; }
        }

        private int _ruid = default(int);
        /// <summary>
        /// Like the other ints, ruid costs ten bytes on the wire if it is negative.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(5, IsRequired=false, Name="ruid", DataFormat=DataFormat.TwosComplement)]
        public int ruid
        {
            get { return this._ruid; }
            set { this._ruid = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
