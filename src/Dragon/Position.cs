/*
 * Defines a protobuf-net coordinate message with required x and y and an optional zone number.
 * Unknown fields are kept in the IExtensible extension object.
 */
using System;
using ProtoBuf;

namespace Dragon{
    [ProtoContract(Name = @"Position")]
    [Serializable]
    public class Position : IExtensible
    {
        public Position() {}
        
        private int _x;
        [ProtoMember(1, IsRequired = true, Name = @"x", DataFormat = DataFormat.TwosComplement)]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }

        private int _y;
        [ProtoMember(2, IsRequired = true, Name = @"y", DataFormat = DataFormat.TwosComplement)]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }

        private int _zoneid = default(int);
        /// <summary>
        /// Omitted when 0 and read back as 0 when absent, so zone 0 and "no zone given" look the
        /// same to a receiver. x and y, by contrast, are always written.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"zoneid", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int zoneid
        {
            get { return _zoneid; }
            set { _zoneid = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
