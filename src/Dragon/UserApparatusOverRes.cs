/*
 * Holds a mandatory result plus four plain int fields, battle, type, id and num, each sent as a
 * varint under tags 2 to 5.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message UserApparatusOverRes, as ClientReceiver.DragonsAndApparatus.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserApparatusOverRes")]
    public partial class UserApparatusOverRes : IExtensible
    {
        private Result _result;
        /// <summary>
        /// IsRequired keeps result on the wire even when it equals its default.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private int _battle = default(int);
        /// <summary>
        /// TwosComplement writes ints as ordinary varints, so a negative value takes ten bytes;
        /// zero, the DefaultValue, is left out entirely.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="battle", DataFormat=DataFormat.TwosComplement)]
        public int battle
        {
            get { return this._battle; }
            set { this._battle = value; }
        }

        private int _type = default(int);
        /// <summary>
        /// Like battle, type, id and num read back as 0 whenever their tag is missing, because each
        /// field starts at default(int) before protobuf-net fills in what arrives.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        private int _id = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        private int _num = default(int);
        [DefaultValue(default(int)), ProtoMember(5, IsRequired=false, Name="num", DataFormat=DataFormat.TwosComplement)]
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
