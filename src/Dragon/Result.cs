/*
 * Defines a protobuf-net result message that pairs a required integer code with optional raw
 * message bytes.
 */
using System;
using ProtoBuf;

namespace Dragon{
    [ProtoContract(Name = @"Result")]
    [Serializable]
    public class Result : IExtensible
    {
        public Result() {}
        
        private int _no;
        [ProtoMember(1, IsRequired = true, Name = @"no", DataFormat = DataFormat.TwosComplement)]
        public int no
        {
            get { return _no; }
            set { _no = value; }
        }

        private byte[] _msg = null;
        /// <summary>
        /// Kept as raw bytes, with no text decoding here. A null value is not written, and an
        /// absent tag decodes to null, so callers must handle null before reading the contents.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
