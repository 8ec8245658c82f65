using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Pushed message MapAllianceBuildPush (MAPALLIANCEBUILDPUSH): an alliance building on the map put
    /// down or changed (type 1, 2) or gone (3), as MapDatabase.SetMapAllianceBuild(data, type) takes it.
    /// </summary>
    [Serializable, ProtoContract(Name="MapAllianceBuildPush")]
    public partial class MapAllianceBuildPush : IExtensible
    {
        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        private MapAllianceBuildList _build;
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="build", DataFormat=DataFormat.Default)]
        public MapAllianceBuildList build
        {
            get { return this._build; }
            set { this._build = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
