/*
 * Carries seven integer fields about one building entry, areaID, bid, status, three timing values
 * and farmer, under tags 1 to 7. Each is a varint skipped while zero, so a status or time of zero
 * cannot be told apart from one that was never set. The class stores the values as given and does
 * not check that endtime follows begintime or that needtime matches their difference.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message UpdateBuilding, as BuildQueueDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UpdateBuilding")]
    public partial class UpdateBuilding : IExtensible
    {
        private int _areaID = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="areaID", DataFormat=DataFormat.TwosComplement)]
        public int areaID
        {
            get { return this._areaID; }
            set { this._areaID = value; }
        }

        private int _bid = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="bid", DataFormat=DataFormat.TwosComplement)]
        public int bid
        {
            get { return this._bid; }
            set { this._bid = value; }
        }

        /// <summary>
        /// Any status code is accepted unchanged. Because zero is not written, a zero status
        /// reaches the reader only as a missing field that defaults back to zero.
        /// </summary>
        private int _status = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="status", DataFormat=DataFormat.TwosComplement)]
        public int status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        /// <summary>
        /// The three times share one layout. Each is an int, so values above 2,147,483,647 cannot
        /// be carried, and a value like 2,000,000,000 needs 31 bits and takes five varint bytes.
        /// </summary>
        private int _begintime = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="begintime", DataFormat=DataFormat.TwosComplement)]
        public int begintime
        {
            get { return this._begintime; }
            set { this._begintime = value; }
        }

        private int _endtime = default(int);
        [DefaultValue(default(int)), ProtoMember(5, IsRequired=false, Name="endtime", DataFormat=DataFormat.TwosComplement)]
        public int endtime
        {
            get { return this._endtime; }
            set { this._endtime = value; }
        }

        private int _needtime = default(int);
        [DefaultValue(default(int)), ProtoMember(6, IsRequired=false, Name="needtime", DataFormat=DataFormat.TwosComplement)]
        public int needtime
        {
            get { return this._needtime; }
            set { this._needtime = value; }
        }

        /// <summary>
        /// Zero is omitted like the other fields, and negative values cost ten bytes on the wire.
        /// </summary>
        private int _farmer = default(int);
        [DefaultValue(default(int)), ProtoMember(7, IsRequired=false, Name="farmer", DataFormat=DataFormat.TwosComplement)]
        public int farmer
        {
            get { return this._farmer; }
            set { this._farmer = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
