/*
 * Sends a 64-bit uid and a repeated list of BattleSoldier sub-messages under tags 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message AssistOtherReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="AssistOtherReq")]
    public partial class AssistOtherReq : IExtensible
    {
        private long _uid = default(long);
        /// <summary>
        /// uid is a long. Zero is omitted, and a negative value would take ten bytes as a varint.
        /// </summary>
        [DefaultValue(default(long)), ProtoMember(1, IsRequired=false, Name="uid", DataFormat=DataFormat.TwosComplement)]
        public long uid
        {
            get { return this._uid; }
            set { this._uid = value; }
        }

        private readonly List<BattleSoldier> _soldiers = new List<BattleSoldier>();
        /// <summary>
        /// The list has no setter, so callers fill it with Add. An empty list sends no soldiers at
        /// all.
        /// </summary>
        [ProtoMember(2, Name="soldiers", DataFormat=DataFormat.Default)]
        public List<BattleSoldier> soldiers
        {
            get { return this._soldiers; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
