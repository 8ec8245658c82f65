/*
 * Pairs two integers, soldier_id and last_time, under protobuf tags 1 and 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message AutoCure, as HospitalDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="AutoCure")]
    public partial class AutoCure : IExtensible
    {
        private int _soldier_id = default(int);
        /// <summary>
        /// A zero soldier_id is not written and decodes back as zero, so a zero id cannot be told
        /// from an absent one.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="soldier_id", DataFormat=DataFormat.TwosComplement)]
        public int soldier_id
        {
            get { return this._soldier_id; }
            set { this._soldier_id = value; }
        }

        private int _last_time = default(int);
        /// <summary>
        /// last_time is a 32-bit int with no unit given in the code. It is stored as received, and
        /// nothing here counts it down.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="last_time", DataFormat=DataFormat.TwosComplement)]
        public int last_time
        {
            get { return this._last_time; }
            set { this._last_time = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
