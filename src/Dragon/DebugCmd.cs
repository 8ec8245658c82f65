/*
 * Defines a protobuf-net message whose only field is a repeated list of byte arrays under tag 1,
 * encoded as one length-delimited entry per element in list order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message DebugCmd, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="DebugCmd")]
    public partial class DebugCmd : IExtensible
    {
        /// <summary>
        /// Has no setter, so callers add parameters to this list. An empty list sends nothing, and
        /// a zero-length array is still written as an entry of its own.
        /// </summary>
        private readonly List<byte[]> _parameters = new List<byte[]>();
        [ProtoMember(1, Name="parameters", DataFormat=DataFormat.Default)]
        public List<byte[]> parameters
        {
            get { return this._parameters; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
