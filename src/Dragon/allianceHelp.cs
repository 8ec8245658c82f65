/*
 * Defines a protobuf-net message that describes one building by id, type and level, all optional
 * integers. Each is omitted when 0, so an all-zero allianceHelp encodes to an empty message, and
 * decoding an empty message yields zero in every field.
 */
using System;
using ProtoBuf;

namespace Dragon{
    [ProtoContract(Name = @"allianceHelp")]
    [Serializable]
    public class allianceHelp : IExtensible
    {
        public allianceHelp() {}
        
        private int _buildid = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"buildid", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int buildid
        {
            get { return _buildid; }
            set { _buildid = value; }
        }

        private int _buildtype = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"buildtype", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int buildtype
        {
            get { return _buildtype; }
            set { _buildtype = value; }
        }

        private int _buildlevel = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"buildlevel", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int buildlevel
        {
            get { return _buildlevel; }
            set { _buildlevel = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
