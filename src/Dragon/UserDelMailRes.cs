/*
 * Carries the IDs of deleted mails back to the client as a repeated byte-array field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message UserDelMailRes (7204), as ClientReceiver.Mail.cs hands it to
    /// InformationDatabase.DeleteSystemInfo: the mails deleted.
    /// </summary>
    [Serializable, ProtoContract(Name="UserDelMailRes")]
    public partial class UserDelMailRes : IExtensible
    {
        /// <summary>
        /// The list is read-only, so protobuf-net fills this same instance. Merging into an object
        /// that already holds IDs appends to them rather than replacing them.
        /// </summary>
        private readonly List<byte[]> _sMailID = new List<byte[]>();
        [ProtoMember(1, Name="sMailID", DataFormat=DataFormat.Default)]
        public List<byte[]> sMailID
        {
            get { return this._sMailID; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
