/*
 * Returns a required result and a tid under tag 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message ActivityTaskHandlerRes, as ClientReceiver.ActivitiesAndLegions.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="ActivityTaskHandlerRes")]
    public partial class ActivityTaskHandlerRes : IExtensible
    {
        /// <summary>
        /// Because it is required, the serializer writes tag 1 without skipping a default.
        /// </summary>
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// A tid of 0 is never written, and a decoded reply with no tag 2 leaves tid at 0.
        /// </summary>
        private int _tid = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="tid", DataFormat=DataFormat.TwosComplement)]
        public int tid
        {
            get { return this._tid; }
            set { this._tid = value; }
        }

        /// <summary>
        /// This starts null, and Extensible.GetExtensionObject creates it only when createIfMissing
        /// is true. It keeps fields that this type does not declare.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
