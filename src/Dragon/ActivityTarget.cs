/*
 * One target entry, nested in lists of other messages. It holds index, completestatus and
 * receivestatus as optional varint ints under tags 1 to 3.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message ActivityTarget, as SixDayView.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="ActivityTarget")]
    public partial class ActivityTarget : IExtensible
    {
        /// <summary>
        /// An index of 0 is not written, and a decoded entry with no tag 1 also reads 0, so 0 is
        /// ambiguous.
        /// </summary>
        private int _index = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="index", DataFormat=DataFormat.TwosComplement)]
        public int index
        {
            get { return this._index; }
            set { this._index = value; }
        }

        /// <summary>
        /// completestatus and receivestatus are independent fields, and nothing here ties one to
        /// the other.
        /// </summary>
        private int _completestatus = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="completestatus", DataFormat=DataFormat.TwosComplement)]
        public int completestatus
        {
            get { return this._completestatus; }
            set { this._completestatus = value; }
        }

        /// <summary>
        /// This defaults to 0 and is left out of the message when it is 0.
        /// </summary>
        private int _receivestatus = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="receivestatus", DataFormat=DataFormat.TwosComplement)]
        public int receivestatus
        {
            get { return this._receivestatus; }
            set { this._receivestatus = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
