/*
 * Describes one item as three optional ints at tags 1 to 3: an id, a count and a time.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message Item, as ItemDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="Item")]
    public partial class Item : IExtensible
    {
        /// <summary>
        /// Ints are varint coded, so a negative id takes ten bytes.
        /// </summary>
        private int _item_id = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="item_id", DataFormat=DataFormat.TwosComplement)]
        public int item_id
        {
            get { return this._item_id; }
            set { this._item_id = value; }
        }

        /// <summary>
        /// A zero item_num is never written, so an item with none left decodes the same as one
        /// whose count was omitted.
        /// </summary>
        private int _item_num = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="item_num", DataFormat=DataFormat.TwosComplement)]
        public int item_num
        {
            get { return this._item_num; }
            set { this._item_num = value; }
        }

        /// <summary>
        /// The time is a plain int with no unit set here; zero is the unwritten default.
        /// </summary>
        private int _item_time = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="item_time", DataFormat=DataFormat.TwosComplement)]
        public int item_time
        {
            get { return this._item_time; }
            set { this._item_time = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
