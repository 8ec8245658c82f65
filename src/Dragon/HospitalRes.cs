/*
 * A reply made of a required Result at tag 1 and an optional nested HospitalStatus at tag 2,
 * matching HospitalChangeTypeRes field for field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Answer to HospitalReq (1901): the hospital's state.
    /// </summary>
    [Serializable, ProtoContract(Name="HospitalRes")]
    public partial class HospitalRes : IExtensible
    {
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// No initializer; it stays null whenever tag 2 is missing from the decoded bytes, so
        /// callers check it before reading the status.
        /// </summary>
        private HospitalStatus _status;
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="status", DataFormat=DataFormat.Default)]
        public HospitalStatus status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
