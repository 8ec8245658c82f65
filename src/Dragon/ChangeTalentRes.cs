/*
 * Pairs a required Result with level, talent and an optional ResourceData cost, at fields 1 to 4.
 * The two ints have the same shape as the level and talent fields of ChangeTalent, and cost stays
 * null when field 4 is absent.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message to CS_CHANGE_TALENT (3004): the result, the talent now active at the level and what the change cost (diamonds or the reset book).
    /// </summary>
    [Serializable, ProtoContract(Name="ChangeTalentRes")]
    public partial class ChangeTalentRes : IExtensible
    {
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// 0 is the default and is omitted, so a level of 0 reads back the same as a missing one.
        /// </summary>
        private int _level = default(int);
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

        /// <summary>
        /// Null unless the reply includes field 4; protobuf-net skips it on write while it is null.
        /// </summary>
        private ResourceData _cost = null;
        [DefaultValue(null), ProtoMember(4, IsRequired=false, Name="cost", DataFormat=DataFormat.Default)]
        public ResourceData cost
        {
            get { return this._cost; }
            set { this._cost = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
