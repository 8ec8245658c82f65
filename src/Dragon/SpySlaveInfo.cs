/*
 * Describes one slave entry of a spy report as a level in field 1 and its Soldier stacks in field
 * 2. SpyInfo keeps a list of these in slaves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message SpySlaveInfo, as ReconInfoDetailView.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="SpySlaveInfo")]
    public partial class SpySlaveInfo : IExtensible
    {
        private int _level = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
        public int level
        {
            get { return this._level; }
            set { this._level = value; }
        }

        /// <summary>
        /// Never null and getter-only, so entries are added to this list and the list itself is
        /// never swapped for another.
        /// </summary>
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
