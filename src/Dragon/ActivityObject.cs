/*
 * Describes one activity as a nested protobuf-net message with five optional ints: id, openbytype,
 * status, endtime and starttime. Every field defaults to 0 and is dropped from the wire when it is
 * 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message ActivityObject, as ActivityDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="ActivityObject")]
    public partial class ActivityObject : IExtensible
    {
        private int _id = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        /// <summary>
        /// This is stored and sent as a plain int, and no meaning is attached to its values in this
        /// type.
        /// </summary>
        private int _openbytype = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="openbytype", DataFormat=DataFormat.TwosComplement)]
        public int openbytype
        {
            get { return this._openbytype; }
            set { this._openbytype = value; }
        }

        /// <summary>
        /// status uses tag 3 and varint encoding, so a zero status cannot be told apart from no
        /// status.
        /// </summary>
        private int _status = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="status", DataFormat=DataFormat.TwosComplement)]
        public int status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        /// <summary>
        /// endtime is tag 4 and starttime is tag 5, the reverse of their order in the class. The
        /// tag, not the declaration order, decides where each value goes.
        /// </summary>
        private int _endtime = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="endtime", DataFormat=DataFormat.TwosComplement)]
        public int endtime
        {
            get { return this._endtime; }
            set { this._endtime = value; }
        }

        /// <summary>
        /// Nothing here checks that starttime comes before endtime, and either one can be set
        /// alone.
        /// </summary>
        private int _starttime = default(int);
        [DefaultValue(default(int)), ProtoMember(5, IsRequired=false, Name="starttime", DataFormat=DataFormat.TwosComplement)]
        public int starttime
        {
            get { return this._starttime; }
            set { this._starttime = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
