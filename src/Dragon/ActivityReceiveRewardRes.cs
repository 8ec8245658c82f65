/*
 * Returns a required result, an optional ResourceData named add, and the ints type and id. Here
 * type is tag 3 and id is tag 4, whereas in ActivityReceiveRewardReq id is tag 1 and type is tag
 * 2. Code must not assume the two types share tag numbers.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message ActivityReceiveRewardRes, as SixdayDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="ActivityReceiveRewardRes")]
    public partial class ActivityReceiveRewardRes : IExtensible
    {
        /// <summary>
        /// Because it is marked required, this is written without a default-value check.
        /// </summary>
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// add is null when tag 2 was not sent.
        /// </summary>
        private ResourceData _add;
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="add", DataFormat=DataFormat.Default)]
        public ResourceData add
        {
            get { return this._add; }
            set { this._add = value; }
        }

        /// <summary>
        /// type and id read back as 0 when absent, since 0 is their default and is never written.
        /// </summary>
        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        private int _id = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
