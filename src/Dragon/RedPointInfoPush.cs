/*
 * Message holding two integers, status and type, both sent only when nonzero, so a push with
 * status 0 and type 3 puts just field 2 on the wire.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Pushed message RedPointInfoPush, as TrackPointDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="RedPointInfoPush")]
    public partial class RedPointInfoPush : IExtensible
    {
        /// <summary>
        /// Because 0 is the default and is never written, a receiver cannot tell an explicit status
        /// of 0 from a missing one.
        /// </summary>
        private int _status = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="status", DataFormat=DataFormat.TwosComplement)]
        public int status
        {
            get { return this._status; }
            set { this._status = value; }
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
