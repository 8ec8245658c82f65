/*
 * Sends a list of ActivityAward entries under tag 1 and an aid under tag 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message ActivityReceiveAwardReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="ActivityReceiveAwardReq")]
    public partial class ActivityReceiveAwardReq : IExtensible
    {
        /// <summary>
        /// There is no setter, so callers add awards to the existing list. An empty list writes
        /// nothing for tag 1.
        /// </summary>
        private readonly List<ActivityAward> _award_list = new List<ActivityAward>();
        [ProtoMember(1, Name="award_list", DataFormat=DataFormat.Default)]
        public List<ActivityAward> award_list
        {
            get { return this._award_list; }
        }

        /// <summary>
        /// An aid of 0 is omitted from the encoded request, and the receiver reads it as 0 either
        /// way.
        /// </summary>
        private int _aid = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="aid", DataFormat=DataFormat.TwosComplement)]
        public int aid
        {
            get { return this._aid; }
            set { this._aid = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
