/*
 * Defines a protobuf-net reply that carries a required result and two optional ResourceData
 * blocks, cost under tag 2 and add under tag 3. Either block may be missing, and then it decodes
 * as null, so readers must check each one before using it.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Answer to CombineGemstoneReq (6004): the gems spent and the gem made, as ClientReceiver.ShopAndEquipment.cs reads it.
    /// </summary>
    [Serializable, ProtoContract(Name="CombineGemstoneRes")]
    public partial class CombineGemstoneRes : IExtensible
    {
        /// <summary>
        /// Required, so it is written even when it holds its default.
        /// </summary>
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }

        private ResourceData _cost = null;
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="cost", DataFormat=DataFormat.Default)]
        public ResourceData cost
        {
            get { return _cost; }
            set { _cost = value; }
        }

        /// <summary>
        /// Null by default and not sent while null; a failed result may arrive with both cost and
        /// add still null.
        /// </summary>
        private ResourceData _add = null;
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="add", DataFormat=DataFormat.Default)]
        public ResourceData add
        {
            get { return _add; }
            set { _add = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
