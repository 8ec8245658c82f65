/*
 * Holds an id, an index, an iswear flag and a type as four optional int varints in a protobuf-net
 * message, each omitted when 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message PBGemstone, as EquipmentDetailView.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="PBGemstone")]
    public partial class PBGemstone : IExtensible
    {
        private int _id = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        /// <summary>
        /// An index of 0 is dropped on write and restored as 0 on read, so a first slot at 0 and an
        /// unset index cannot be told apart.
        /// </summary>
        private int _index = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="index", DataFormat=DataFormat.TwosComplement)]
        public int index
        {
            get { return this._index; }
            set { this._index = value; }
        }

        /// <summary>
        /// iswear is an int rather than a bool, so it can hold more than two values; 0 is its
        /// default and is not written.
        /// </summary>
        private int _iswear = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="iswear", DataFormat=DataFormat.TwosComplement)]
        public int iswear
        {
            get { return this._iswear; }
            set { this._iswear = value; }
        }

        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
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
