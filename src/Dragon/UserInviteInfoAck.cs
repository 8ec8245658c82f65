/*
 * Returns invite reward data: a required result, two ints named iMaxNum and iMaxLevel, and two
 * repeated InviteGift lists named numGift and levelGift, interleaved by tag. The lists are filled
 * in place, and the ints are left off the wire when zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message UserInviteInfoAck, as FBInviteView.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserInviteInfoAck")]
    public partial class UserInviteInfoAck : IExtensible
    {
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// Zero is skipped on the wire, so a reply without tag 2 gives iMaxNum a value of zero.
        /// </summary>
        private int _iMaxNum = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="iMaxNum", DataFormat=DataFormat.TwosComplement)]
        public int iMaxNum
        {
            get { return this._iMaxNum; }
            set { this._iMaxNum = value; }
        }

        /// <summary>
        /// numGift and levelGift share the InviteGift type but sit under different tags, so entries
        /// never cross between the two lists when decoded.
        /// </summary>
        private readonly List<InviteGift> _numGift = new List<InviteGift>();
        [ProtoMember(3, Name="numGift", DataFormat=DataFormat.Default)]
        public List<InviteGift> numGift
        {
            get { return this._numGift; }
        }

        private int _iMaxLevel = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="iMaxLevel", DataFormat=DataFormat.TwosComplement)]
        public int iMaxLevel
        {
            get { return this._iMaxLevel; }
            set { this._iMaxLevel = value; }
        }

        /// <summary>
        /// Like numGift, this list is filled by appending, and it is empty rather than null when
        /// the reply carries none.
        /// </summary>
        private readonly List<InviteGift> _levelGift = new List<InviteGift>();
        [ProtoMember(5, Name="levelGift", DataFormat=DataFormat.Default)]
        public List<InviteGift> levelGift
        {
            get { return this._levelGift; }
        }

        /// <summary>
        /// Unknown tags, such as a tag 6, are kept here and written back out when the message is
        /// serialized again.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
