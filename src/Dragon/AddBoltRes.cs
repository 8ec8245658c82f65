/*
 * Decodes into a required result plus two optional nested messages, cost and bolt. Each nested
 * message is written as a length-delimited sub-message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Answer to AddBolt (1801): the arsenal's bolts refilled and the gold they cost.
    /// </summary>
    [Serializable, ProtoContract(Name="AddBoltRes")]
    public partial class AddBoltRes : IExtensible
    {
        private Result _result;
        /// <summary>
        /// Marked required and given no DefaultValue, so the serializer never treats it as
        /// skippable, unlike cost and bolt.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private ResourceData _cost;
        /// <summary>
        /// Null is the default for both nested messages. When the reply omits them, cost and bolt
        /// stay null, so readers must check before use.
        /// </summary>
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="cost", DataFormat=DataFormat.Default)]
        public ResourceData cost
        {
            get { return this._cost; }
            set { this._cost = value; }
        }

        private BoltStatus _bolt;
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="bolt", DataFormat=DataFormat.Default)]
        public BoltStatus bolt
        {
            get { return this._bolt; }
            set { this._bolt = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
