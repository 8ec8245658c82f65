/*
 * A push message carrying only a pair of required int coordinates, serialized by protobuf-net.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    [Serializable, ProtoContract(Name="OtherExilePush")]
    public class OtherExilePush : IExtensible
    {
        /// <summary>
        /// Both coordinates are required and written even at 0. Unlike the optional pairs in
        /// MoveCityRes, a 0 here is sent explicitly.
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
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }
}
