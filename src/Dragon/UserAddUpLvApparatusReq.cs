/*
 * Has the same layout as UserAddMakeApparatusReq: a type varint at tag 1 and an optional Item at
 * tag 2. Equal values serialize to identical bytes in both, so the bytes alone cannot show which
 * of the two was meant.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserAddUpLvApparatusReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserAddUpLvApparatusReq")]
    public partial class UserAddUpLvApparatusReq : IExtensible
    {
        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        /// <summary>
        /// A null item is left out, and a reader gets null back. When set, the whole Item is sent
        /// as a nested length-prefixed message.
        /// </summary>
        private Item _item;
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
