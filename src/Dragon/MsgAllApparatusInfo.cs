/*
 * Bundles a repeated list of MsgApparatusInfo entries with two optional MsgApparatusWorking
 * records, one under tag 2 and one under tag 3, as a protobuf-net message. The list is created
 * with the object and has no setter, so decoding appends to it. The two records stay null when
 * their tags are absent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message MsgAllApparatusInfo, as ClientReceiver.DragonsAndApparatus.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="MsgAllApparatusInfo")]
    public partial class MsgAllApparatusInfo : IExtensible
    {
        /// <summary>
        /// Readonly and filled in place, so callers add to or clear this list rather than replace
        /// it; an empty list writes nothing.
        /// </summary>
        private readonly List<MsgApparatusInfo> _apparatus = new List<MsgApparatusInfo>();
        [ProtoMember(1, Name="apparatus", DataFormat=DataFormat.Default)]
        public List<MsgApparatusInfo> apparatus
        {
            get { return this._apparatus; }
        }

        private MsgApparatusWorking _makelist;
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="makelist", DataFormat=DataFormat.Default)]
        public MsgApparatusWorking makelist
        {
            get { return this._makelist; }
            set { this._makelist = value; }
        }

        private MsgApparatusWorking _uplist;
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="uplist", DataFormat=DataFormat.Default)]
        public MsgApparatusWorking uplist
        {
            get { return this._uplist; }
            set { this._uplist = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
