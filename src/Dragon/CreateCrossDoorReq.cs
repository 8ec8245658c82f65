/*
 * Defines a protobuf-net request that carries a 64-bit uid and an x and y coordinate under tags 1
 * to 3, all optional and zero by default.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message CreateCrossDoorReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="CreateCrossDoorReq")]
    public partial class CreateCrossDoorReq : IExtensible
    {
        private long _uid = default(long);
        [DefaultValue(default(long)), ProtoMember(1, IsRequired=false, Name="uid", DataFormat=DataFormat.TwosComplement)]
        public long uid
        {
            get { return this._uid; }
            set { this._uid = value; }
        }

        /// <summary>
        /// A zero coordinate is omitted from the encoding, so a point at (0,0) sends no coordinate
        /// bytes at all and decodes as zeros.
        /// </summary>
        private int _x = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="x", DataFormat=DataFormat.TwosComplement)]
        public int x
        {
            get { return this._x; }
            set { this._x = value; }
        }

        /// <summary>
        /// Negative values are encoded as ten-byte varints under TwosComplement, unlike the smaller
        /// ZigZag encoding.
        /// </summary>
        private int _y = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="y", DataFormat=DataFormat.TwosComplement)]
        public int y
        {
            get { return this._y; }
            set { this._y = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
