/*
 * Defines a protobuf-net message that groups three optional integers under tags 1 to 3. Each one
 * defaults to zero and is left unsent when zero, so a receiver sees zero both for "unset" and for
 * a real zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message CityArea, as BuildingDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="CityArea")]
    public partial class CityArea : IExtensible
    {
        private int _areaID = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="areaID", DataFormat=DataFormat.TwosComplement)]
        public int areaID
        {
            get { return this._areaID; }
            set { this._areaID = value; }
        }

        private int _buildingID = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="buildingID", DataFormat=DataFormat.TwosComplement)]
        public int buildingID
        {
            get { return this._buildingID; }
            set { this._buildingID = value; }
        }

        /// <summary>
        /// The name is spelled as it stands because the Name on the ProtoMember matches it; only
        /// tag 3 reaches the wire, so fixing the spelling here would not break decoding.
        /// </summary>
        private int _madicalTentAttribute = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="madicalTentAttribute", DataFormat=DataFormat.TwosComplement)]
        public int madicalTentAttribute
        {
            get { return this._madicalTentAttribute; }
            set { this._madicalTentAttribute = value; }
        }

        /// <summary>
        /// Created only when protobuf-net meets a tag this class does not declare, or when a caller
        /// asks with createIfMissing set; it holds those fields so that re-serializing the object
        /// writes them back.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
