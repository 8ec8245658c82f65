/*
 * Protobuf-net reply with a required status at tag 1, an optional cost at tag 2, and a dragon id
 * and float value at tags 3 and 4. The id and value default to zero and are not written at zero,
 * so a reply without them reads as id 0, value 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message UserUseEggNowAck, as ClientReceiver.DragonsAndApparatus.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserUseEggNowAck")]
    public partial class UserUseEggNowAck : IExtensible
    {
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private ResourceData _cost;
        /// <summary>
        /// Null when the reply carries no cost.
        /// </summary>
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="cost", DataFormat=DataFormat.Default)]
        public ResourceData cost
        {
            get { return this._cost; }
            set { this._cost = value; }
        }

        private int _iDragonID = default(int);
        /// <summary>
        /// Written as a plain varint; a negative id would take ten bytes.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="iDragonID", DataFormat=DataFormat.TwosComplement)]
        public int iDragonID
        {
            get { return this._iDragonID; }
            set { this._iDragonID = value; }
        }

        private float _iDragonValue = default(float);
        /// <summary>
        /// FixedSize: always four bytes on the wire; 0 is the default and is never written.
        /// </summary>
        [DefaultValue(default(float)), ProtoMember(4, IsRequired=false, Name="iDragonValue", DataFormat=DataFormat.FixedSize)]
        public float iDragonValue
        {
            get { return this._iDragonValue; }
            set { this._iDragonValue = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
