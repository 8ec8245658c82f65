/*
 * Reply with five optional fields: a status, the well's counters, an int type at tag 3, and two
 * ResourceData values, add and cost, at tags 4 and 5. None is required, so every reference field
 * may be null after decoding.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message WishRes, a wish (6009): the resource type wished for (WishReq type), what it paid, and the well's state after it.
    /// </summary>
    [Serializable, ProtoContract(Name="WishRes")]
    public partial class WishRes : IExtensible
    {
        private Result _result = null;
        /// <summary>
        /// Not required, so a reply without a status decodes with null here.
        /// </summary>
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private WishPoorInfo _info = null;
        /// <summary>
        /// Null when the reply omits tag 2.
        /// </summary>
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="info", DataFormat=DataFormat.Default)]
        public WishPoorInfo info
        {
            get { return this._info; }
            set { this._info = value; }
        }

        private int _type = default(int);
        /// <summary>
        /// 0 is not written, so type 0 and a missing type read the same.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        private ResourceData _add = null;
        /// <summary>
        /// add and cost are separate messages, and either may be null on its own.
        /// </summary>
        [DefaultValue(null), ProtoMember(4, IsRequired=false, Name="add", DataFormat=DataFormat.Default)]
        public ResourceData add
        {
            get { return this._add; }
            set { this._add = value; }
        }

        private ResourceData _cost = null;
        [DefaultValue(null), ProtoMember(5, IsRequired=false, Name="cost", DataFormat=DataFormat.Default)]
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
