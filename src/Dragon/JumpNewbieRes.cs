/*
 * A reply whose only declared content is a required Result at tag 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message to CS_JUMP_NEWBIE (3009): the result; the guide is skipped.
    /// </summary>
    [Serializable, ProtoContract(Name="JumpNewbieRes")]
    public partial class JumpNewbieRes : IExtensible
    {
        /// <summary>
        /// No initializer, so it is null until set or decoded; being required, it is written
        /// without the default-value check that optional fields get.
        /// </summary>
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
