/*
 * Defines a protobuf-net task record made of five required integers, so every encoded Task carries
 * all five tags even when they are zero. Unknown tags survive in the extension object. The class
 * name matches System.Threading.Tasks.Task, so code outside this namespace that imports both
 * namespaces has to qualify it.
 */
using System;
using ProtoBuf;

namespace Dragon{
    [ProtoContract(Name = @"Task")]
    [Serializable]
    public class Task : IExtensible
    {
        public Task() {}
        
        private int _tid;
        [ProtoMember(1, IsRequired = true, Name = @"tid", DataFormat = DataFormat.TwosComplement)]
        public int tid
        {
            get { return _tid; }
            set { _tid = value; }
        }

        private int _current;
        /// <summary>
        /// current and limit are independent ints. Nothing here ties them together or keeps current
        /// within any range of limit.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"current", DataFormat = DataFormat.TwosComplement)]
        public int current
        {
            get { return _current; }
            set { _current = value; }
        }

        private int _limit;
        [ProtoMember(3, IsRequired = true, Name = @"limit", DataFormat = DataFormat.TwosComplement)]
        public int limit
        {
            get { return _limit; }
            set { _limit = value; }
        }

        private int _status;
        [ProtoMember(4, IsRequired = true, Name = @"status", DataFormat = DataFormat.TwosComplement)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }

        private int _open;
        [ProtoMember(5, IsRequired = true, Name = @"open", DataFormat = DataFormat.TwosComplement)]
        public int open
        {
            get { return _open; }
            set { _open = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
