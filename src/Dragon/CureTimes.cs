/*
 * Defines a protobuf-net message that pairs an integer soldier_id, under tag 1, with an integer
 * count times under tag 2, both zero by default.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message CureTimes, as HospitalDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="CureTimes")]
    public partial class CureTimes : IExtensible
    {
        /// <summary>
        /// The underscore name is kept as it stands so that it matches the contract Name; a zero id
        /// is not written.
        /// </summary>
        private int _soldier_id = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="soldier_id", DataFormat=DataFormat.TwosComplement)]
        public int soldier_id
        {
            get { return this._soldier_id; }
            set { this._soldier_id = value; }
        }

        /// <summary>
        /// A zero count is dropped from the encoding and decodes back as zero. A negative count
        /// would still be encoded, as a ten-byte varint.
        /// </summary>
        private int _times = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="times", DataFormat=DataFormat.TwosComplement)]
        public int times
        {
            get { return this._times; }
            set { this._times = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
