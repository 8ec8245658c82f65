/*
 * Decodes a reply holding a required result in tag 1, an optional int time in tag 2, and an
 * optional bool pvp_open in tag 3.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message MigrateLoginRes, as ClientReceiver.DragonsAndApparatus.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="MigrateLoginRes")]
    public partial class MigrateLoginRes : IExtensible
    {
        private Result _result;
        /// <summary>
        /// Marked required, so the result is always serialized, unlike time and pvp_open.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private int _time = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="time", DataFormat=DataFormat.TwosComplement)]
        public int time
        {
            get { return this._time; }
            set { this._time = value; }
        }

        private bool _pvp_open = default(bool);
        /// <summary>
        /// A bool is encoded as a varint of 0 or 1. Since false is the default, false is omitted,
        /// and a missing tag also reads as false.
        /// </summary>
        [DefaultValue(default(bool)), ProtoMember(3, IsRequired=false, Name="pvp_open", DataFormat=DataFormat.Default)]
        public bool pvp_open
        {
            get { return this._pvp_open; }
            set { this._pvp_open = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
