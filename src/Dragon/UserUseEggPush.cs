/*
 * Server push carrying a dragon id and a float value at tags 1 and 2. Both are optional with zero
 * defaults, so a push with neither set decodes as id 0, value 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Pushed message UserUseEggPush, as ClientReceiver.DragonsAndApparatus.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserUseEggPush")]
    public partial class UserUseEggPush : IExtensible
    {
        private int _iDragonID = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="iDragonID", DataFormat=DataFormat.TwosComplement)]
        public int iDragonID
        {
            get { return this._iDragonID; }
            set { this._iDragonID = value; }
        }

        private float _iDragonValue = default(float);
        /// <summary>
        /// A 32-bit float on the wire; 0.0 is never written, so it can't be told apart from an
        /// absent value.
        /// </summary>
        [DefaultValue(default(float)), ProtoMember(2, IsRequired=false, Name="iDragonValue", DataFormat=DataFormat.FixedSize)]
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
