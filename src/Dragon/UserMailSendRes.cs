/*
 * Reply body whose only field is a nested Result message at tag 1.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message UserMailSendRes, as ClientReceiver.ActivitiesAndLegions.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserMailSendRes")]
    public partial class UserMailSendRes : IExtensible
    {
        private Result _result;
        /// <summary>
        /// Marked required in the contract, unlike the optional fields elsewhere. As an embedded
        /// message it is framed with key byte 0x0A (field 1, length-delimited) followed by its
        /// length.
        /// </summary>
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
