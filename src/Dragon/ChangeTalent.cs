/*
 * Sends level, talent and the use_item flag as optional protobuf-net fields 1 to 3.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message ChangeTalent, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="ChangeTalent")]
    public partial class ChangeTalent : IExtensible
    {
        /// <summary>
        /// level and talent are plain ints with no range check in this class; zeros are omitted on
        /// write.
        /// </summary>
        private int _level = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
        public int level
        {
            get { return this._level; }
            set { this._level = value; }
        }

        private int _talent = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="talent", DataFormat=DataFormat.TwosComplement)]
        public int talent
        {
            get { return this._talent; }
            set { this._talent = value; }
        }

        /// <summary>
        /// Only true is written, as varint 1 under tag 0x18; false is the default and leaves field
        /// 3 out, so a reader cannot tell false from absent.
        /// </summary>
        private bool _use_item = default(bool);
        [DefaultValue(default(bool)), ProtoMember(3, IsRequired=false, Name="use_item", DataFormat=DataFormat.Default)]
        public bool use_item
        {
            get { return this._use_item; }
            set { this._use_item = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
