/*
 * Replies with a required result and one int named info, a zero-default varint that is left off
 * the wire when zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message UserGetAreaFarmerRes, as ClientReceiver.ActivitiesAndLegions.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserGetAreaFarmerRes")]
    public partial class UserGetAreaFarmerRes : IExtensible
    {
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// A decoded reply without tag 2 leaves info at zero, the same as a reply that sent zero.
        /// </summary>
        private int _info = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="info", DataFormat=DataFormat.TwosComplement)]
        public int info
        {
            get { return this._info; }
            set { this._info = value; }
        }

        /// <summary>
        /// Unknown tags in the reply are kept here rather than dropped.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
