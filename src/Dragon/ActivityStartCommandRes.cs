/*
 * Returns a required result and the id under tag 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message ActivityStartCommandRes, as ClientReceiver.ActivitiesAndLegions.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="ActivityStartCommandRes")]
    public partial class ActivityStartCommandRes : IExtensible
    {
        /// <summary>
        /// IsRequired means tag 1 is emitted without the default-value check that the other members
        /// get.
        /// </summary>
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// An id of 0 is dropped when serializing and reads back as 0, the same as a reply that
        /// never set it.
        /// </summary>
        private int _id = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
