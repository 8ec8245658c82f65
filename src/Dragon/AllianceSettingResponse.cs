/*
 * Decodes alliance settings under tags 1 to 7: three byte arrays (a_name, a_short_name and
 * declaration), a bool and three integers. protobuf-net leaves any absent field at its default, so
 * a partial reply yields null arrays, false and zeros rather than an error.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message AllianceSettingResponse, as AllianceView.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="AllianceSettingResponse")]
    public partial class AllianceSettingResponse : IExtensible
    {
        private byte[] _a_name = null;
        /// <summary>
        /// Byte arrays are null when the field was not sent, so callers that decode them to text
        /// need a null check first.
        /// </summary>
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="a_name", DataFormat=DataFormat.Default)]
        public byte[] a_name
        {
            get { return this._a_name; }
            set { this._a_name = value; }
        }

        private byte[] _a_short_name = null;
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="a_short_name", DataFormat=DataFormat.Default)]
        public byte[] a_short_name
        {
            get { return this._a_short_name; }
            set { this._a_short_name = value; }
        }

        private byte[] _declaration = null;
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="declaration", DataFormat=DataFormat.Default)]
        public byte[] declaration
        {
            get { return this._declaration; }
            set { this._declaration = value; }
        }

        private int _languageType = default(int);
        /// <summary>
        /// languageType is tag 4 here, while the request carries it under tag 9, so the two
        /// messages are not wire-compatible with each other.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="languageType", DataFormat=DataFormat.TwosComplement)]
        public int languageType
        {
            get { return this._languageType; }
            set { this._languageType = value; }
        }

        private bool _is_public_apply = default(bool);
        /// <summary>
        /// False is skipped on write, so a decoded false may be an explicit false or a missing
        /// field.
        /// </summary>
        [DefaultValue(default(bool)), ProtoMember(5, IsRequired=false, Name="is_public_apply", DataFormat=DataFormat.Default)]
        public bool is_public_apply
        {
            get { return this._is_public_apply; }
            set { this._is_public_apply = value; }
        }

        private int _flag = default(int);
        [DefaultValue(default(int)), ProtoMember(6, IsRequired=false, Name="flag", DataFormat=DataFormat.TwosComplement)]
        public int flag
        {
            get { return this._flag; }
            set { this._flag = value; }
        }

        private int _apply_power = default(int);
        /// <summary>
        /// Zero values of flag and apply_power are not written, and both read back as zero when
        /// absent.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(7, IsRequired=false, Name="apply_power", DataFormat=DataFormat.TwosComplement)]
        public int apply_power
        {
            get { return this._apply_power; }
            set { this._apply_power = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
