/*
 * Decodes a reply with an int in field 1 and an optional ResourceData in field 2; neither member
 * is required, so both may be absent.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message DrawTaxRes, as ActivityDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="DrawTaxRes")]
    public partial class DrawTaxRes : IExtensible
    {
        private int _last = default(int);
        /// <summary>
        /// Varint-encoded and skipped when 0, so a received 0 and a missing field give the same
        /// value.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="last", DataFormat=DataFormat.TwosComplement)]
        public int last
        {
            get { return this._last; }
            set { this._last = value; }
        }

        private ResourceData _add;
        /// <summary>
        /// Null unless field 2 arrives.
        /// </summary>
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="add", DataFormat=DataFormat.Default)]
        public ResourceData add
        {
            get { return this._add; }
            set { this._add = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
