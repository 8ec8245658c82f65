/*
 * Sends an x, y pair as varint fields 1 and 2, with no type member.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message FaroriteReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="FaroriteReq")]
    public partial class FaroriteReq : IExtensible
    {
        private int _x = default(int);
        /// <summary>
        /// Coordinates of 0 are not written; x = 12, y = 7 encode as the four bytes 0x08 0x0C 0x10
        /// 0x07.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="x", DataFormat=DataFormat.TwosComplement)]
        public int x
        {
            get { return this._x; }
            set { this._x = value; }
        }

        private int _y = default(int);
        /// <summary>
        /// y is matched by its field number 2, so the order in which fields arrive does not change
        /// the decoded values.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="y", DataFormat=DataFormat.TwosComplement)]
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
