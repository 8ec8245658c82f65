/*
 * Holds four optional ints, end, id, need and begintime, as one protobuf-net message; each is
 * omitted when it is 0, and unknown fields go to the extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message MsgApparatusWorking, as SiegeDataBase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="MsgApparatusWorking")]
    public partial class MsgApparatusWorking : IExtensible
    {
        /// <summary>
        /// end and begintime are independent ints here: nothing in this class relates them or
        /// checks that one follows the other.
        /// </summary>
        private int _end = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="end", DataFormat=DataFormat.TwosComplement)]
        public int end
        {
            get { return this._end; }
            set { this._end = value; }
        }

        private int _id = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        private int _need = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="need", DataFormat=DataFormat.TwosComplement)]
        public int need
        {
            get { return this._need; }
            set { this._need = value; }
        }

        /// <summary>
        /// Zero is both the default and the value left after decoding a message that lacks tag 4,
        /// so a caller cannot tell a real 0 from a missing one.
        /// </summary>
        private int _begintime = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="begintime", DataFormat=DataFormat.TwosComplement)]
        public int begintime
        {
            get { return this._begintime; }
            set { this._begintime = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
