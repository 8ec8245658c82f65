/*
 * Sends two int codes, stype in field 1 and rtype in field 2, both as plain varints.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message Supplication, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="Supplication")]
    public partial class Supplication : IExtensible
    {
        private int _stype = default(int);
        /// <summary>
        /// Both fields default to 0 and are dropped from the wire at that value. A code of 0
        /// therefore reaches the server as a missing field, and the server must treat absent as 0
        /// for that to work.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="stype", DataFormat=DataFormat.TwosComplement)]
        public int stype
        {
            get { return this._stype; }
            set { this._stype = value; }
        }

        private int _rtype = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="rtype", DataFormat=DataFormat.TwosComplement)]
        public int rtype
        {
            get { return this._rtype; }
            set { this._rtype = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
