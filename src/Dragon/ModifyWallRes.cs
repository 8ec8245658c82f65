/*
 * A response message with a required Result plus an optional WallStatus and an optional
 * ResourceData cost; each is null and unsent when absent.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    [Serializable, ProtoContract(Name="ModifyWallRes")]
    public class ModifyWallRes : IExtensible
    {
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }
    
        /// <summary>
        /// Null unless the sender included field 2. It is the same WallStatus type used in
        /// OutFireRes and RebuildCityRes.
        /// </summary>
        private WallStatus _status;
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="status", DataFormat=DataFormat.Default)]
        public WallStatus status
        {
            get { return this._status; }
            set { this._status = value; }
        }
    
        /// <summary>
        /// The cost is a nested ResourceData message rather than a number; null means no cost field
        /// arrived.
        /// </summary>
        private ResourceData _cost;
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="cost", DataFormat=DataFormat.Default)]
        public ResourceData cost
        {
            get { return this._cost; }
            set { this._cost = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }
}
