/*
 * A reply carrying a required Result, an optional nested ResourceData named add and two ints,
 * level and exp, at tags 3 and 4.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message LordUpLevelRewardRes, as ClientReceiver.ActivitiesAndLegions.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="LordUpLevelRewardRes")]
    public partial class LordUpLevelRewardRes : IExtensible
    {
        /// <summary>
        /// Required, and null until it is set or decoded.
        /// </summary>
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// A nested message at tag 2 with no initializer; it is null whenever the reply carries no
        /// add field, so readers check it first.
        /// </summary>
        private ResourceData _add;
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="add", DataFormat=DataFormat.Default)]
        public ResourceData add
        {
            get { return this._add; }
            set { this._add = value; }
        }

        /// <summary>
        /// Level and exp are separate optional varints; zero is skipped on write, so a zero exp and
        /// a missing exp decode the same.
        /// </summary>
        private int _level = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
        public int level
        {
            get { return this._level; }
            set { this._level = value; }
        }

        private int _exp = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="exp", DataFormat=DataFormat.TwosComplement)]
        public int exp
        {
            get { return this._exp; }
            set { this._exp = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
