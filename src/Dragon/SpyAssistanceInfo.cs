/*
 * Describes one reinforcing force in a spy report: the owning WarPlayer in field 1 and its Soldier
 * stacks in field 2. SpyInfo lists these in its assistance field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message SpyAssistanceInfo, as ReconInfoDetailView.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="SpyAssistanceInfo")]
    public partial class SpyAssistanceInfo : IExtensible
    {
        /// <summary>
        /// Has no initializer, so player stays null when the field is absent; callers must check it
        /// before reading it.
        /// </summary>
        private WarPlayer _player;
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="player", DataFormat=DataFormat.Default)]
        public WarPlayer player
        {
            get { return this._player; }
            set { this._player = value; }
        }

        private readonly List<Soldier> _soldiers = new List<Soldier>();
        [ProtoMember(2, Name="soldiers", DataFormat=DataFormat.Default)]
        public List<Soldier> soldiers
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
