/*
 * Carries two integer fields as a protobuf message: tid goes under tag 1 and type under tag 2,
 * both as varints. Either one is skipped while it is zero, so a reader cannot tell a zero from a
 * field that was never sent.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message TaskDraw, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="TaskDraw")]
    public partial class TaskDraw : IExtensible
    {
        /// <summary>
        /// Zero is both the start value and the DefaultValue, so a tid that is never set is never
        /// put on the wire.
        /// </summary>
        private int _tid = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="tid", DataFormat=DataFormat.TwosComplement)]
        public int tid
        {
            get { return this._tid; }
            set { this._tid = value; }
        }

        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        private IExtension extensionObject;
        /// <summary>
        /// Creates the extension store on first request when createIfMissing is true. It holds
        /// fields with unknown tags read from the wire, so they are written back out instead of
        /// being lost.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
