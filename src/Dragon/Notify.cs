/*
 * Declares four protobuf-net notification messages: three small payloads of integer fields (build,
 * tech and train), and NotifyMessage, which wraps them as optional sub-messages at tags 1 to 3
 * along with an upgrade flag. A sender sets whichever payloads apply. Each one left null is
 * omitted from the stream and comes back null after decoding, so a receiver has to null-check
 * every payload before using it. Nothing in this code stops more than one payload from being set
 * in the same NotifyMessage.
 */
using System;
using ProtoBuf;

namespace Dragon{
    [ProtoContract(Name = @"BuildNotify")]
    [Serializable]
    public class BuildNotify : IExtensible
    {
        public BuildNotify() {}
        
        private int _type;
        /// <summary>
        /// Required, so the value is written even when it is 0. Because all three BuildNotify
        /// members are required, every encoded BuildNotify carries tags 1, 2 and 3.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private int _btype;
        [ProtoMember(2, IsRequired = true, Name = @"btype", DataFormat = DataFormat.TwosComplement)]
        public int btype
        {
            get { return _btype; }
            set { _btype = value; }
        }

        private int _bid;
        [ProtoMember(3, IsRequired = true, Name = @"bid", DataFormat = DataFormat.TwosComplement)]
        public int bid
        {
            get { return _bid; }
            set { _bid = value; }
        }

        private IExtension extensionObject;
        /// <summary>
        /// Stores fields with undeclared numbers, creating the store only on request, so they are
        /// re-emitted when this notify is serialized again.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// TechNotify and TrainNotify both hold two required varint ints at tags 1 and 2, so their
    /// bytes are interchangeable on the wire. For example, a TechNotify with armyType 3 and armyID
    /// 7 decodes as a TrainNotify with armyType 3 and armyNum 7.
    /// </summary>
    [ProtoContract(Name = @"TechNotify")]
    [Serializable]
    public class TechNotify : IExtensible
    {
        public TechNotify() {}
        
        private int _armyType;
        [ProtoMember(1, IsRequired = true, Name = @"armyType", DataFormat = DataFormat.TwosComplement)]
        public int armyType
        {
            get { return _armyType; }
            set { _armyType = value; }
        }

        private int _armyID;
        [ProtoMember(2, IsRequired = true, Name = @"armyID", DataFormat = DataFormat.TwosComplement)]
        public int armyID
        {
            get { return _armyID; }
            set { _armyID = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [ProtoContract(Name = @"TrainNotify")]
    [Serializable]
    public class TrainNotify : IExtensible
    {
        public TrainNotify() {}
        
        private int _armyType;
        [ProtoMember(1, IsRequired = true, Name = @"armyType", DataFormat = DataFormat.TwosComplement)]
        public int armyType
        {
            get { return _armyType; }
            set { _armyType = value; }
        }

        private int _armyNum;
        [ProtoMember(2, IsRequired = true, Name = @"armyNum", DataFormat = DataFormat.TwosComplement)]
        public int armyNum
        {
            get { return _armyNum; }
            set { _armyNum = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [ProtoContract(Name = @"NotifyMessage")]
    [Serializable]
    public class NotifyMessage : IExtensible
    {
        public NotifyMessage() {}
        
        /// <summary>
        /// An optional nested message, written length-delimited under tag 1 only when non-null. If
        /// the tag is absent, decoding leaves this property null rather than creating an empty
        /// BuildNotify. A non-null but all-default BuildNotify is still written, because its fields
        /// are required.
        /// </summary>
        private BuildNotify _buildNotify = null;
        [ProtoMember(1, IsRequired = false, Name = @"buildNotify", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BuildNotify buildNotify
        {
            get { return _buildNotify; }
            set { _buildNotify = value; }
        }

        private TechNotify _techNotify = null;
        [ProtoMember(2, IsRequired = false, Name = @"techNotify", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public TechNotify techNotify
        {
            get { return _techNotify; }
            set { _techNotify = value; }
        }

        private TrainNotify _trainNotify = null;
        [ProtoMember(3, IsRequired = false, Name = @"trainNotify", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public TrainNotify trainNotify
        {
            get { return _trainNotify; }
            set { _trainNotify = value; }
        }

        private bool _upgrade = default(bool);
        /// <summary>
        /// False is the default and is not written, so only true travels on the wire. Decoding a
        /// message without tag 4 leaves upgrade false.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"upgrade", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool upgrade
        {
            get { return _upgrade; }
            set { _upgrade = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
