/*
 * Describes one army entry of a spy report: a repeated list of SpySoilder counts, plus the
 * alliance and player names as raw bytes. SpyInfo holds a list of these in its spyArmyInfo field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message SpyArmyInfo, as ReconInfoDetailView.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="SpyArmyInfo")]
    public partial class SpyArmyInfo : IExtensible
    {
        /// <summary>
        /// Never null; an entry sent with no soldiers leaves this list empty.
        /// </summary>
        private readonly List<SpySoilder> _spySoilder = new List<SpySoilder>();
        [ProtoMember(1, Name="spySoilder", DataFormat=DataFormat.Default)]
        public List<SpySoilder> spySoilder
        {
            get { return this._spySoilder; }
        }

        private byte[] _sAllianceName = null;
        /// <summary>
        /// Kept as raw bytes, so turning them into text needs a decode step where they are shown.
        /// Null means the field was absent, and the same holds for sPlayerName.
        /// </summary>
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="sAllianceName", DataFormat=DataFormat.Default)]
        public byte[] sAllianceName
        {
            get { return this._sAllianceName; }
            set { this._sAllianceName = value; }
        }

        private byte[] _sPlayerName = null;
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="sPlayerName", DataFormat=DataFormat.Default)]
        public byte[] sPlayerName
        {
            get { return this._sPlayerName; }
            set { this._sPlayerName = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
