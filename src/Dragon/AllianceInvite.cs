/*
 * Carries five optional protobuf fields under tags 1 to 5: three byte arrays (leadername, aname
 * and aid) and two integers (icon and xt).
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message AllianceInvite, as InformationItem.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="AllianceInvite")]
    public partial class AllianceInvite : IExtensible
    {
        private byte[] _leadername = null;
        /// <summary>
        /// Names are typed as raw bytes rather than string, so protobuf-net does no text decoding
        /// on them, and turning them into text is left to the code that reads them.
        /// </summary>
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="leadername", DataFormat=DataFormat.Default)]
        public byte[] leadername
        {
            get { return this._leadername; }
            set { this._leadername = value; }
        }

        private int _icon = default(int);
        /// <summary>
        /// Zero is the default and is omitted on the wire.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="icon", DataFormat=DataFormat.TwosComplement)]
        public int icon
        {
            get { return this._icon; }
            set { this._icon = value; }
        }

        private byte[] _aname = null;
        /// <summary>
        /// For all three arrays, null means the field was absent. A zero-length value decodes as an
        /// empty array instead.
        /// </summary>
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="aname", DataFormat=DataFormat.Default)]
        public byte[] aname
        {
            get { return this._aname; }
            set { this._aname = value; }
        }

        private byte[] _aid = null;
        [DefaultValue(null), ProtoMember(4, IsRequired=false, Name="aid", DataFormat=DataFormat.Default)]
        public byte[] aid
        {
            get { return this._aid; }
            set { this._aid = value; }
        }

        private int _xt = default(int);
        [DefaultValue(default(int)), ProtoMember(5, IsRequired=false, Name="xt", DataFormat=DataFormat.TwosComplement)]
        public int xt
        {
            get { return this._xt; }
            set { this._xt = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
