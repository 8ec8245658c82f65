/*
 * Carries an int oper and an optional Item; both fields are optional on the wire.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserBuildTechUpgradeSpeedReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserBuildTechUpgradeSpeedReq")]
    public partial class UserBuildTechUpgradeSpeedReq : IExtensible
    {
        private int _oper = default(int);
        /// <summary>
        /// An oper of 0 is not written, so the receiver sees the same bytes as when oper is left
        /// unset.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="oper", DataFormat=DataFormat.TwosComplement)]
        public int oper
        {
            get { return this._oper; }
            set { this._oper = value; }
        }

        private Item _item;
        /// <summary>
        /// Left null, tag 2 is simply not sent; a non-null Item is written as a nested message.
        /// </summary>
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="item", DataFormat=DataFormat.Default)]
        public Item item
        {
            get { return this._item; }
            set { this._item = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
