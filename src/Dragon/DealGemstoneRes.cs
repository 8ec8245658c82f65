/*
 * Defines a protobuf-net reply with a required result, optional ResourceData cost and add blocks,
 * the integers opttype and equipmentid, a 64-bit newid, and a repeated list of PBGemstone. The tag
 * numbers differ from the matching request: opttype is tag 4 here and tag 3 there, equipmentid is
 * 5 and 2, and newid is 6 and 5. So fields must be copied by name, never by tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Answer to DealGemstoneReq (6003): the gem taken from the bag (cost) or given back to it (add),
    /// and the piece's sockets as they now stand, as ClientReceiver.ShopAndEquipment.cs reads it.
    /// </summary>
    [Serializable, ProtoContract(Name="DealGemstoneRes")]
    public partial class DealGemstoneRes : IExtensible
    {
        /// <summary>
        /// Required, so it is written even when it holds its default value.
        /// </summary>
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Null unless present on the wire; either cost or add, or both, may be null.
        /// </summary>
        private ResourceData _cost = null;
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="cost", DataFormat=DataFormat.Default)]
        public ResourceData cost
        {
            get { return _cost; }
            set { _cost = value; }
        }

        private ResourceData _add = null;
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="add", DataFormat=DataFormat.Default)]
        public ResourceData add
        {
            get { return _add; }
            set { _add = value; }
        }

        /// <summary>
        /// Has no initializer but still starts at zero as an int field; DefaultValue keeps a zero
        /// opttype off the wire.
        /// </summary>
        private int _opttype;
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="opttype", DataFormat=DataFormat.TwosComplement)]
        public int opttype
        {
            get { return _opttype; }
            set { _opttype = value; }
        }

        private int _equipmentid;
        [DefaultValue(default(int)), ProtoMember(5, IsRequired=false, Name="equipmentid", DataFormat=DataFormat.TwosComplement)]
        public int equipmentid
        {
            get { return _equipmentid; }
            set { _equipmentid = value; }
        }

        /// <summary>
        /// A 64-bit value, which decodes as zero when tag 6 is missing.
        /// </summary>
        private long _newid;
        [DefaultValue(default(long)), ProtoMember(6, IsRequired=false, Name="newid", DataFormat=DataFormat.TwosComplement)]
        public long newid
        {
            get { return _newid; }
            set { _newid = value; }
        }

        /// <summary>
        /// Read-only and never null. An empty list writes nothing, and decoding into an existing
        /// instance adds entries after any already present instead of clearing them first.
        /// </summary>
        private readonly List<PBGemstone> _gemstonelist = new List<PBGemstone>();
        [ProtoMember(7, Name="gemstonelist", DataFormat=DataFormat.Default)]
        public List<PBGemstone> gemstonelist
        {
            get { return _gemstonelist; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
