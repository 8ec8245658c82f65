/*
 * Holds a cur value under tag 1 and a repeated list of MsgDarkDoorList under tag 2; unlike most
 * replies here it has no result field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message UserDarkDoorInfoRes, as ClientReceiver.DragonsAndApparatus.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserDarkDoorInfoRes")]
    public partial class UserDarkDoorInfoRes : IExtensible
    {
        private int _cur = default(int);
        /// <summary>
        /// cur is 0 when the tag is absent, since 0 is the default and is never written.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="cur", DataFormat=DataFormat.TwosComplement)]
        public int cur
        {
            get { return this._cur; }
            set { this._cur = value; }
        }

        private readonly List<MsgDarkDoorList> _list = new List<MsgDarkDoorList>();
        /// <summary>
        /// Read-only and created up front, so deserialization appends to it and it is empty rather
        /// than null when no entries arrive.
        /// </summary>
        [ProtoMember(2, Name="list", DataFormat=DataFormat.Default)]
        public List<MsgDarkDoorList> list
        {
            get { return this._list; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
