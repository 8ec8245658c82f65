/*
 * Defines a protobuf-net message that pairs one nested Soldier, under tag 1, with an integer oper
 * under tag 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message CureSoldier, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="CureSoldier")]
    public partial class CureSoldier : IExtensible
    {
        /// <summary>
        /// Null by default; while it is null nothing is written for tag 1, and the receiver gets
        /// null.
        /// </summary>
        private Soldier _soldier;
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="soldier", DataFormat=DataFormat.Default)]
        public Soldier soldier
        {
            get { return this._soldier; }
            set { this._soldier = value; }
        }

        /// <summary>
        /// A zero oper is left off the wire, so the receiver cannot tell it from an absent one.
        /// </summary>
        private int _oper = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="oper", DataFormat=DataFormat.TwosComplement)]
        public int oper
        {
            get { return this._oper; }
            set { this._oper = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
