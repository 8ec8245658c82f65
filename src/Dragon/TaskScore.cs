/*
 * Defines a protobuf-net message of two required integers, a task id and a status, both always
 * written, with unknown fields kept in the extension object.
 */
using System;
using ProtoBuf;

namespace Dragon{
    [ProtoContract(Name = @"TaskScore")]
    [Serializable]
    public class TaskScore : IExtensible
    {
        public TaskScore() {}
        
        private int _tid;
        [ProtoMember(1, IsRequired = true, Name = @"tid", DataFormat = DataFormat.TwosComplement)]
        public int tid
        {
            get { return _tid; }
            set { _tid = value; }
        }

        private int _status;
        [ProtoMember(2, IsRequired = true, Name = @"status", DataFormat = DataFormat.TwosComplement)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
