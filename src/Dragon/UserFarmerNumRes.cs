/*
 * Returns a result that is always written, along with two counts, free and all. Each count is a
 * zero-default varint that is left off the wire at zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message UserFarmerNumRes, as ClientReceiver.ActivitiesAndLegions.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserFarmerNumRes")]
    public partial class UserFarmerNumRes : IExtensible
    {
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// Zero is both the default and the value of a missing tag, so a reply with no free entry
        /// reads as zero.
        /// </summary>
        private int _free = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="free", DataFormat=DataFormat.TwosComplement)]
        public int free
        {
            get { return this._free; }
            set { this._free = value; }
        }

        /// <summary>
        /// Nothing in the class keeps free at or below all; any pair the server sends is accepted
        /// as it is.
        /// </summary>
        private int _all = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="all", DataFormat=DataFormat.TwosComplement)]
        public int all
        {
            get { return this._all; }
            set { this._all = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
