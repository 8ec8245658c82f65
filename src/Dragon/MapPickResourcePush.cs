/*
 * Carries a push as an int type in tag 1 and an optional MapPickResourceInfo in tag 2, both
 * serialized by protobuf-net. Each field may be missing from the data.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Pushed message MapPickResourcePush, as ClientReceiver.MapServer.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="MapPickResourcePush")]
    public partial class MapPickResourcePush : IExtensible
    {
        private int _type = default(int);
        /// <summary>
        /// The type has a zero default, so zero is never sent and an absent tag reads as zero.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        private MapPickResourceInfo _info;
        /// <summary>
        /// The info is null when tag 2 is absent. Nothing here ties its presence to the value of
        /// type.
        /// </summary>
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="info", DataFormat=DataFormat.Default)]
        public MapPickResourceInfo info
        {
            get { return this._info; }
            set { this._info = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
