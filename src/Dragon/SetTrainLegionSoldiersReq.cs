/*
 * Sends the soldiers for a training legion: an int type in field 1 and a repeated BattleSoldier
 * list in field 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message SetTrainLegionSoldiersReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="SetTrainLegionSoldiersReq")]
    public partial class SetTrainLegionSoldiersReq : IExtensible
    {
        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        /// <summary>
        /// Readonly and created up front, so the list is never null. Callers fill it with Add
        /// rather than assigning it, and an empty list writes nothing for field 2.
        /// </summary>
        private readonly List<BattleSoldier> _soldiers = new List<BattleSoldier>();
        [ProtoMember(2, Name="soldiers", DataFormat=DataFormat.Default)]
        public List<BattleSoldier> soldiers
        {
            get { return this._soldiers; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
