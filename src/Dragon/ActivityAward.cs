/*
 * Declares one goal of the Sunday event as a protobuf-net contract: two optional integers, tagged
 * 1 and 2, that travel as plain varints and read back as 0 when absent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message ActivityAward, as AllianceSundayRewardView reads it: a points goal of the Sunday event (its index) and its reward (SystemMailConfig id).
    /// </summary>
    [Serializable, ProtoContract(Name="ActivityAward")]
    public partial class ActivityAward : IExtensible
    {
        private int _index = default(int);
        /// <summary>
        /// Because DefaultValue is 0 and the field is optional, protobuf-net leaves a zero index
        /// off the wire, so an index of 0 and a missing index decode alike.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="index", DataFormat=DataFormat.TwosComplement)]
        public int index
        {
            get { return this._index; }
            set { this._index = value; }
        }

        private int _id = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        /// <summary>
        /// Holds any fields the wire carries that this class does not declare.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
