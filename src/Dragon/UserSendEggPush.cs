/*
 * Pushed message body with two integers, battle and iDragonID, and a float, iDragonValue, under
 * tags 1 to 3.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Pushed message UserSendEggPush, as ClientReceiver.DragonsAndApparatus.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserSendEggPush")]
    public partial class UserSendEggPush : IExtensible
    {
        /// <summary>
        /// Both integers are omitted at 0 and sent as varints otherwise, so a negative value takes
        /// ten payload bytes.
        /// </summary>
        private int _battle = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="battle", DataFormat=DataFormat.TwosComplement)]
        public int battle
        {
            get { return this._battle; }
            set { this._battle = value; }
        }

        private int _iDragonID = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="iDragonID", DataFormat=DataFormat.TwosComplement)]
        public int iDragonID
        {
            get { return this._iDragonID; }
            set { this._iDragonID = value; }
        }

        /// <summary>
        /// FixedSize writes the float as four little-endian IEEE 754 bytes after key 0x1D. For
        /// example, 1.5f goes out as 0x1D 0x00 0x00 0xC0 0x3F, while 0 is omitted.
        /// </summary>
        private float _iDragonValue = default(float);
        [DefaultValue(default(float)), ProtoMember(3, IsRequired=false, Name="iDragonValue", DataFormat=DataFormat.FixedSize)]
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
