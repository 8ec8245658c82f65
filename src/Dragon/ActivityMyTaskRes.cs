/*
 * Unlike most replies here, result is optional: it defaults to null and is left out when null. A
 * reply may therefore hold only tid and num.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message ActivityMyTaskRes, as Alliance_MySunday reads it: the task accepted (tid) and how far it has come (num).
    /// </summary>
    [Serializable, ProtoContract(Name="ActivityMyTaskRes")]
    public partial class ActivityMyTaskRes : IExtensible
    {
        /// <summary>
        /// Check this for null before reading, since a message without tag 1 leaves it null.
        /// </summary>
        private Result _result = null;
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// 0 is both the default and the value an absent tid reads as.
        /// </summary>
        private int _tid = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="tid", DataFormat=DataFormat.TwosComplement)]
        public int tid
        {
            get { return this._tid; }
            set { this._tid = value; }
        }

        /// <summary>
        /// A num of 0 is not sent, so a receiver reading 0 cannot tell whether the server sent 0 or
        /// nothing.
        /// </summary>
        private int _num = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="num", DataFormat=DataFormat.TwosComplement)]
        public int num
        {
            get { return this._num; }
            set { this._num = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
