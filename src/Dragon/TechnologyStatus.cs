/*
 * Reports one armyID with three timing integers, endtime, begintime and needtime, under tags 1 to
 * 4, each a varint omitted while zero. The class keeps the values exactly as set and never checks
 * that they agree with one another. The tags, not the order of declaration, fix the wire layout.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message TechnologyStatus, as ClientReceiver.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="TechnologyStatus")]
    public partial class TechnologyStatus : IExtensible
    {
        private int _armyID = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="armyID", DataFormat=DataFormat.TwosComplement)]
        public int armyID
        {
            get { return this._armyID; }
            set { this._armyID = value; }
        }

        /// <summary>
        /// As an int this holds values up to 2,147,483,647. A value of 1,000,000 needs 20 bits, so
        /// it encodes as a three-byte varint.
        /// </summary>
        private int _endtime = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="endtime", DataFormat=DataFormat.TwosComplement)]
        public int endtime
        {
            get { return this._endtime; }
            set { this._endtime = value; }
        }

        private int _begintime = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="begintime", DataFormat=DataFormat.TwosComplement)]
        public int begintime
        {
            get { return this._begintime; }
            set { this._begintime = value; }
        }

        private int _needtime = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="needtime", DataFormat=DataFormat.TwosComplement)]
        public int needtime
        {
            get { return this._needtime; }
            set { this._needtime = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
