/*
 * A response message with a required Result, an optional ResourceData cost and an optional
 * WallStatus; the class only carries data.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    [Serializable, ProtoContract(Name="OutFireRes")]
    public class OutFireRes : IExtensible
    {
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }
    
        /// <summary>
        /// The field numbers differ from ModifyWallRes, where status is 2 and cost is 3; here cost
        /// is 2 and status is 3. Bytes of one message therefore do not decode correctly as the
        /// other.
        /// </summary>
        private ResourceData _cost;
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="cost", DataFormat=DataFormat.Default)]
        public ResourceData cost
        {
            get { return this._cost; }
            set { this._cost = value; }
        }
    
        private WallStatus _status;
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="status", DataFormat=DataFormat.Default)]
        public WallStatus status
        {
            get { return this._status; }
            set { this._status = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }
}
