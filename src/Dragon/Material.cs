/*
 * Pairs two optional int varints, id in tag 1 and num in tag 2, as a protobuf-net message. Absent
 * fields read back as zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message Material, as PlayerDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="Material")]
    public partial class Material : IExtensible
    {
        private int _id = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        private int _num = default(int);
        /// <summary>
        /// A num of zero is omitted on write, so an entry whose num is zero serializes only its id.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="num", DataFormat=DataFormat.TwosComplement)]
        public int num
        {
            get { return this._num; }
            set { this._num = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
