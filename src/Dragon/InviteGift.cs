/*
 * Two optional ints describe one invite gift: an id at tag 1 and a giftGet value at tag 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message InviteGift, as FBInviteView.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="InviteGift")]
    public partial class InviteGift : IExtensible
    {
        /// <summary>
        /// Both fields use varint encoding, so small non-negative values take a single byte.
        /// </summary>
        private int _giftID = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="giftID", DataFormat=DataFormat.TwosComplement)]
        public int giftID
        {
            get { return this._giftID; }
            set { this._giftID = value; }
        }

        /// <summary>
        /// Read as a plain int whose meaning isn't fixed here; zero is the omitted default, so zero
        /// and absent decode alike.
        /// </summary>
        private int _giftGet = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="giftGet", DataFormat=DataFormat.TwosComplement)]
        public int giftGet
        {
            get { return this._giftGet; }
            set { this._giftGet = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
