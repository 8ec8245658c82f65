/*
 * Sends four optional ints, aid, type, index and tid, as tags 1 to 4. Each is dropped from the
 * message when it is 0, so only non-zero fields reach the receiver and a deliberate zero cannot be
 * sent.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message ActivityTaskHandlerReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="ActivityTaskHandlerReq")]
    public partial class ActivityTaskHandlerReq : IExtensible
    {
        /// <summary>
        /// aid is varint-encoded, so a negative value takes ten bytes.
        /// </summary>
        private int _aid = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="aid", DataFormat=DataFormat.TwosComplement)]
        public int aid
        {
            get { return this._aid; }
            set { this._aid = value; }
        }

        /// <summary>
        /// type is passed through unchecked, and no range is enforced here.
        /// </summary>
        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        /// <summary>
        /// index follows the same rule as type: 0 and unset look the same on the wire.
        /// </summary>
        private int _index = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="index", DataFormat=DataFormat.TwosComplement)]
        public int index
        {
            get { return this._index; }
            set { this._index = value; }
        }

        /// <summary>
        /// tid is tag 4. The other side matches on its tag, not on the property order.
        /// </summary>
        private int _tid = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="tid", DataFormat=DataFormat.TwosComplement)]
        public int tid
        {
            get { return this._tid; }
            set { this._tid = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
