/*
 * A wire message pairing a required Result with optional push type, operator name and battle
 * fields, serialized by protobuf-net; it holds no logic of its own.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    [Serializable, ProtoContract(Name="AlliancePush")]
    public class AlliancePush : IExtensible
    {
        /// <summary>
        /// Result is the only required field; the other three are optional.
        /// </summary>
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }
    
        /// <summary>
        /// Zero is the default and is never written, so a push whose type is 0 and one that omits
        /// the type decode the same way.
        /// </summary>
        private int _pushtype = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="pushtype", DataFormat=DataFormat.TwosComplement)]
        public int pushtype
        {
            get { return this._pushtype; }
            set { this._pushtype = value; }
        }
    
        /// <summary>
        /// The operator name as raw bytes; it stays null and unsent when absent.
        /// </summary>
        private byte[] _opr_name;
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="opr_name", DataFormat=DataFormat.Default)]
        public byte[] opr_name
        {
            get { return this._opr_name; }
            set { this._opr_name = value; }
        }
    
        private int _battle = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="battle", DataFormat=DataFormat.TwosComplement)]
        public int battle
        {
            get { return this._battle; }
            set { this._battle = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }
}
