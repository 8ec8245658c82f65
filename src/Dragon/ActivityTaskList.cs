/*
 * One task entry holding id, index and time as optional varint ints under tags 1 to 3. Zero values
 * are omitted, so a fresh instance encodes to an empty message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message ActivityTaskList, as AllianceSundayItem.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="ActivityTaskList")]
    public partial class ActivityTaskList : IExtensible
    {
        /// <summary>
        /// id defaults to 0, which is also what an absent tag 1 yields.
        /// </summary>
        private int _id = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        /// <summary>
        /// An index of 0 and a missing index decode the same way.
        /// </summary>
        private int _index = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="index", DataFormat=DataFormat.TwosComplement)]
        public int index
        {
            get { return this._index; }
            set { this._index = value; }
        }

        /// <summary>
        /// time is a plain int, and this type does not convert or check it.
        /// </summary>
        private int _time = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="time", DataFormat=DataFormat.TwosComplement)]
        public int time
        {
            get { return this._time; }
            set { this._time = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
