/*
 * Sends one optional int, figure, as protobuf-net field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message ChangeFigure, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="ChangeFigure")]
    public partial class ChangeFigure : IExtensible
    {
        /// <summary>
        /// A figure of 0 equals the default and is skipped, leaving an empty payload; 5 becomes tag
        /// 0x08 followed by byte 0x05.
        /// </summary>
        private int _figure = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="figure", DataFormat=DataFormat.TwosComplement)]
        public int figure
        {
            get { return this._figure; }
            set { this._figure = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
