/*
 * Protobuf reply with a required result followed by optional level and talent ints. Level and
 * talent sit one field number higher than in ActiveTalent, because field 1 holds result here.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message to CS_ACTIVE_TALENT (3003), as ClientReceiver.IconAndTalents.cs uses it: the result and the talent
    /// now active at that unlock level.
    /// </summary>
    [Serializable, ProtoContract(Name="ActiveTalentRes")]
    public partial class ActiveTalentRes : IExtensible
    {
        private Result _result;
        /// <summary>
        /// result is always written. The two ints after it drop out when they are 0, so a reply
        /// carrying only result decodes with level and talent both 0.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private int _level = default(int);
        /// <summary>
        /// Uses the same varint encoding as the level in ActiveTalent; a negative value would take
        /// ten bytes on the wire.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
        public int level
        {
            get { return this._level; }
            set { this._level = value; }
        }

        private int _talent = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="talent", DataFormat=DataFormat.TwosComplement)]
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
