/*
 * Sends two optional ints, aid and tid, as tags 1 and 2. Either one left at 0 is dropped from the
 * encoded message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message ActivityMyTaskReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="ActivityMyTaskReq")]
    public partial class ActivityMyTaskReq : IExtensible
    {
        /// <summary>
        /// aid is encoded as a varint, so a negative aid would cost ten bytes.
        /// </summary>
        private int _aid = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="aid", DataFormat=DataFormat.TwosComplement)]
        public int aid
        {
            get { return this._aid; }
            set { this._aid = value; }
        }

        /// <summary>
        /// tid is independent of aid, and setting one does not touch the other. The receiver sees
        /// only the non-zero values.
        /// </summary>
        private int _tid = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="tid", DataFormat=DataFormat.TwosComplement)]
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
