/*
 * Holds one entry as a protobuf-net message of three optional fields: raw name bytes in tag 1, and
 * int type and param varints in tags 2 and 3. Missing fields keep null or zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message MarketEventInfo, as MarketView.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="MarketEventInfo")]
    public partial class MarketEventInfo : IExtensible
    {
        private byte[] _name = null;
        /// <summary>
        /// The name bytes are kept as received, with no decoding, and stay null when tag 1 is
        /// absent.
        /// </summary>
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
        public byte[] name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        private int _param = default(int);
        /// <summary>
        /// A param of zero is omitted on write, and a negative value costs ten bytes as a varint.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="param", DataFormat=DataFormat.TwosComplement)]
        public int param
        {
            get { return this._param; }
            set { this._param = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
