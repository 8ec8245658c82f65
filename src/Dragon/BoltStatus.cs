/*
 * Pairs two ints, current and limit, as optional protobuf-net fields 1 and 2, each stored exactly
 * as given.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message BoltStatus, as GuardDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="BoltStatus")]
    public partial class BoltStatus : IExtensible
    {
        /// <summary>
        /// The class does not clamp current to limit. Zero values are omitted, so a status of 0 and
        /// 0 serializes to zero bytes.
        /// </summary>
        private int _current = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="current", DataFormat=DataFormat.TwosComplement)]
        public int current
        {
            get { return this._current; }
            set { this._current = value; }
        }

        private int _limit = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="limit", DataFormat=DataFormat.TwosComplement)]
        public int limit
        {
            get { return this._limit; }
            set { this._limit = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
