/*
 * Message listing report ids as 64-bit longs at tag 1, plus an int type at tag 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message WarReportDel, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="WarReportDel")]
    public partial class WarReportDel : IExtensible
    {
        /// <summary>
        /// Not packed: each id is written with its own tag as a varint. The list is created once
        /// and is never null, and duplicate ids are sent as they are.
        /// </summary>
        private readonly List<long> _ids = new List<long>();
        [ProtoMember(1, Name="ids", DataFormat=DataFormat.TwosComplement)]
        public List<long> ids
        {
            get { return this._ids; }
        }

        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
