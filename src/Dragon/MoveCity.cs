/*
 * A request message holding target coordinates x and y, both required, and an optional int oper,
 * encoded through protobuf-net.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    [Serializable, ProtoContract(Name="MoveCity")]
    public class MoveCity : IExtensible
    {
        /// <summary>
        /// Required, so written even when 0. Plain varint encoding means a negative coordinate
        /// takes ten bytes.
        /// </summary>
        private int _x;
        [ProtoMember(1, IsRequired=true, Name="x", DataFormat=DataFormat.TwosComplement)]
        public int x
        {
            get { return this._x; }
            set { this._x = value; }
        }
    
        private int _y;
        [ProtoMember(2, IsRequired=true, Name="y", DataFormat=DataFormat.TwosComplement)]
        public int y
        {
            get { return this._y; }
            set { this._y = value; }
        }
    
        /// <summary>
        /// Optional with a default of 0, so an oper of 0 is left off the wire.
        /// </summary>
        private int _oper = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="oper", DataFormat=DataFormat.TwosComplement)]
        public int oper
        {
            get { return this._oper; }
            set { this._oper = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }
}
