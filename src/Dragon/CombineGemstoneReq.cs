/*
 * Defines a protobuf-net request with two optional integer ids under tags 1 and 2. Each one is
 * dropped from the encoding when zero, so an id of 0 reaches the receiver only as "absent", which
 * decodes back to 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message CombineGemstoneReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="CombineGemstoneReq")]
    public partial class CombineGemstoneReq : IExtensible
    {
        private int _gemstoneid = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="gemstoneid", DataFormat=DataFormat.TwosComplement)]
        public int gemstoneid
        {
            get { return this._gemstoneid; }
            set { this._gemstoneid = value; }
        }

        /// <summary>
        /// This is a separate field with its own tag; it is not derived from gemstoneid, so the
        /// caller must set both.
        /// </summary>
        private int _combinestoneid = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="combinestoneid", DataFormat=DataFormat.TwosComplement)]
        public int combinestoneid
        {
            get { return this._combinestoneid; }
            set { this._combinestoneid = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
