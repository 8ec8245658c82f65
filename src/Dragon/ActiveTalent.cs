/*
 * Protobuf request with two optional varint ints: level under field 1 and talent under field 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message ActiveTalent, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="ActiveTalent")]
    public partial class ActiveTalent : IExtensible
    {
        private int _level = default(int);
        /// <summary>
        /// Both fields default to 0, and a 0 is not written. A request with level 0 and talent 0
        /// therefore encodes as an empty message and arrives as two zeros.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
        public int level
        {
            get { return this._level; }
            set { this._level = value; }
        }

        private int _talent = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="talent", DataFormat=DataFormat.TwosComplement)]
        public int talent
        {
            get { return this._talent; }
            set { this._talent = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
