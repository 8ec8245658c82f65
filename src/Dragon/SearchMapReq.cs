/*
 * Describes a map search by four integers: type, subtype, level and searchtype. Each is optional
 * with default 0, so protobuf-net writes only the nonzero ones and a receiver cannot tell 0 from
 * unset.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message SearchMapReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="SearchMapReq")]
    public partial class SearchMapReq : IExtensible
    {
        /// <summary>
        /// With type 2, subtype 0, level 5 and searchtype 1, only fields 1, 3 and 4 are written,
        /// two bytes each, six bytes in total.
        /// </summary>
        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        private int _subtype = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="subtype", DataFormat=DataFormat.TwosComplement)]
        public int subtype
        {
            get { return this._subtype; }
            set { this._subtype = value; }
        }

        private int _level = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
        public int level
        {
            get { return this._level; }
            set { this._level = value; }
        }

        /// <summary>
        /// Negative values are legal ints but cost ten bytes each, since TwosComplement varints
        /// sign-extend to 64 bits.
        /// </summary>
        private int _searchtype = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="searchtype", DataFormat=DataFormat.TwosComplement)]
        public int searchtype
        {
            get { return this._searchtype; }
            set { this._searchtype = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
