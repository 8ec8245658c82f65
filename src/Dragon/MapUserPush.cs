/*
 * Carries a push as an int type in tag 1 and an optional MapUser in tag 2, serialized by
 * protobuf-net. Either field may be absent.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Pushed message MapUserPush, as ClientReceiver.MapServer.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="MapUserPush")]
    public partial class MapUserPush : IExtensible
    {
        private int _type = default(int);
        /// <summary>
        /// Zero is the default, so a zero type is never written and a missing tag also yields zero.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        private MapUser _user;
        /// <summary>
        /// The user is null unless tag 2 is present in the data. Callers must handle the null case.
        /// </summary>
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="user", DataFormat=DataFormat.Default)]
        public MapUser user
        {
            get { return this._user; }
            set { this._user = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
