/*
 * Packs nine optional settings into one request: a bool, four integers and four byte arrays, each
 * under a fixed protobuf tag from 1 to 9. A field left at its default (false, zero or null) is not
 * written, so the receiver sees only the fields set to a non-default value.
 * AllianceSettingResponse uses the same names under different tag numbers, so fields cannot be
 * moved between the two messages by tag.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message AllianceSettingRequest, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="AllianceSettingRequest")]
    public partial class AllianceSettingRequest : IExtensible
    {
        private bool _is_public_apply = default(bool);
        /// <summary>
        /// A bool is encoded as a varint 0 or 1. False matches DefaultValue and is skipped, so
        /// false is never sent explicitly.
        /// </summary>
        [DefaultValue(default(bool)), ProtoMember(1, IsRequired=false, Name="is_public_apply", DataFormat=DataFormat.Default)]
        public bool is_public_apply
        {
            get { return this._is_public_apply; }
            set { this._is_public_apply = value; }
        }

        private int _setting_type = default(int);
        /// <summary>
        /// setting_type is a plain integer here, and nothing in this class ties it to which other
        /// fields are filled in.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="setting_type", DataFormat=DataFormat.TwosComplement)]
        public int setting_type
        {
            get { return this._setting_type; }
            set { this._setting_type = value; }
        }

        private int _apply_power = default(int);
        /// <summary>
        /// Zero is omitted, and a negative value would encode as a ten-byte varint.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="apply_power", DataFormat=DataFormat.TwosComplement)]
        public int apply_power
        {
            get { return this._apply_power; }
            set { this._apply_power = value; }
        }

        private byte[] _a_name = null;
        /// <summary>
        /// a_name, declaration, foreignManifesto and language are raw bytes. Null means the field
        /// is not sent, but an empty array is sent as a zero-length field.
        /// </summary>
        [DefaultValue(null), ProtoMember(4, IsRequired=false, Name="a_name", DataFormat=DataFormat.Default)]
        public byte[] a_name
        {
            get { return this._a_name; }
            set { this._a_name = value; }
        }

        private byte[] _declaration = null;
        [DefaultValue(null), ProtoMember(5, IsRequired=false, Name="declaration", DataFormat=DataFormat.Default)]
        public byte[] declaration
        {
            get { return this._declaration; }
            set { this._declaration = value; }
        }

        private byte[] _foreignManifesto = null;
        [DefaultValue(null), ProtoMember(6, IsRequired=false, Name="foreignManifesto", DataFormat=DataFormat.Default)]
        public byte[] foreignManifesto
        {
            get { return this._foreignManifesto; }
            set { this._foreignManifesto = value; }
        }

        private int _flag = default(int);
        [DefaultValue(default(int)), ProtoMember(7, IsRequired=false, Name="flag", DataFormat=DataFormat.TwosComplement)]
        public int flag
        {
            get { return this._flag; }
            set { this._flag = value; }
        }

        private byte[] _language = null;
        /// <summary>
        /// language, as bytes, and languageType, as an integer, are separate tags 8 and 9, so
        /// setting one does not fill the other.
        /// </summary>
        [DefaultValue(null), ProtoMember(8, IsRequired=false, Name="language", DataFormat=DataFormat.Default)]
        public byte[] language
        {
            get { return this._language; }
            set { this._language = value; }
        }

        private int _languageType = default(int);
        [DefaultValue(default(int)), ProtoMember(9, IsRequired=false, Name="languageType", DataFormat=DataFormat.TwosComplement)]
        public int languageType
        {
            get { return this._languageType; }
            set { this._languageType = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
