/*
 * Describes one area's resource state as four optional integers: an area id, a current amount, a
 * limit and a last_time value, each omitted when zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message ResourceInfo, as BuildingDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="ResourceInfo")]
    public partial class ResourceInfo : IExtensible
    {
        private int _areaID = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="areaID", DataFormat=DataFormat.TwosComplement)]
        public int areaID
        {
            get { return this._areaID; }
            set { this._areaID = value; }
        }

        /// <summary>
        /// No check ties current to limit; a current above limit deserializes exactly as sent, so
        /// callers must not assume current stays within limit.
        /// </summary>
        private int _current = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="current", DataFormat=DataFormat.TwosComplement)]
        public int current
        {
            get { return this._current; }
            set { this._current = value; }
        }

        private int _limit = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="limit", DataFormat=DataFormat.TwosComplement)]
        public int limit
        {
            get { return this._limit; }
            set { this._limit = value; }
        }

        /// <summary>
        /// last_time is a 32-bit int encoded as a varint; a value of 100000 takes three bytes after
        /// the one-byte tag.
        /// </summary>
        private int _last_time = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="last_time", DataFormat=DataFormat.TwosComplement)]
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
