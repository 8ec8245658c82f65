/*
 * Encodes a push made of an int type in tag 1 and an optional MapResource in tag 2. Either field
 * may be left out of the data.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Pushed message MapResourcePush, as ClientReceiver.MapServer.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="MapResourcePush")]
    public partial class MapResourcePush : IExtensible
    {
        private int _type = default(int);
        /// <summary>
        /// The type is a varint; zero matches the default, so it is omitted on write and restored
        /// as zero on read.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        private MapResource _resource;
        /// <summary>
        /// The resource has no initializer, so it is null when tag 2 is absent. Readers should test
        /// for that.
        /// </summary>
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="resource", DataFormat=DataFormat.Default)]
        public MapResource resource
        {
            get { return this._resource; }
            set { this._resource = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
