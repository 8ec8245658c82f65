/*
 * The request carries one optional activityid under tag 1, alongside the protobuf-net extension
 * hook.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message ActivityRankReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="ActivityRankReq")]
    public partial class ActivityRankReq : IExtensible
    {
        /// <summary>
        /// An activityid of 0 is left out of the encoded request, so the receiver reads 0 from the
        /// default rather than from the wire.
        /// </summary>
        private int _activityid = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="activityid", DataFormat=DataFormat.TwosComplement)]
        public int activityid
        {
            get { return this._activityid; }
            set { this._activityid = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
