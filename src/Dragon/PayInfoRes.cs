/*
 * A response message with a required Result, optional numeric fields add, type, sys_type, cfg_id
 * and contribution, and an optional ResourceData item. Each int defaults to 0 and item defaults to
 * null. protobuf-net writes a field only when it differs from that default.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    [Serializable, ProtoContract(Name="PayInfoRes")]
    public class PayInfoRes : IExtensible
    {
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }
    
        /// <summary>
        /// A value of 0 here is never sent, so a receiver cannot tell a zero add from a missing
        /// one; both read back as 0.
        /// </summary>
        private int _add = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="add", DataFormat=DataFormat.TwosComplement)]
        public int add
        {
            get { return this._add; }
            set { this._add = value; }
        }
    
        /// <summary>
        /// type and sys_type are separate fields, numbers 3 and 4. Both encode as plain varints, so
        /// a negative value takes ten bytes.
        /// </summary>
        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }
    
        private int _sys_type = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="sys_type", DataFormat=DataFormat.TwosComplement)]
        public int sys_type
        {
            get { return this._sys_type; }
            set { this._sys_type = value; }
        }
    
        private int _cfg_id = default(int);
        [DefaultValue(default(int)), ProtoMember(5, IsRequired=false, Name="cfg_id", DataFormat=DataFormat.TwosComplement)]
        public int cfg_id
        {
            get { return this._cfg_id; }
            set { this._cfg_id = value; }
        }
    
        private int _contribution = default(int);
        [DefaultValue(default(int)), ProtoMember(6, IsRequired=false, Name="contribution", DataFormat=DataFormat.TwosComplement)]
        public int contribution
        {
            get { return this._contribution; }
            set { this._contribution = value; }
        }
    
        /// <summary>
        /// A nested ResourceData, null unless the sender included field 7.
        /// </summary>
        private ResourceData _item;
        [DefaultValue(null), ProtoMember(7, IsRequired=false, Name="item", DataFormat=DataFormat.Default)]
        public ResourceData item
        {
            get { return this._item; }
            set { this._item = value; }
        }
        /// <summary>
        /// Keeps fields this class does not declare, so they round-trip when the same instance is
        /// serialized again.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }
}
