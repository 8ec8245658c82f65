/*
 * Describes one alliance member as a protobuf-net message; AllianceInfo uses it for its leader,
 * vice leader, member and applicant entries. Fields 1 to 6 are required and written even at zero
 * or false. Fields 7 to 10 are optional and dropped when they hold 0 or null, so a reader sees the
 * default whether the value was zero or never sent.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    [Serializable, ProtoContract(Name="AllianceMemberInfo")]
    public class AllianceMemberInfo : IExtensible
    {
        /// <summary>
        /// A 64-bit id sent as a plain varint, so any negative value costs ten bytes.
        /// </summary>
        private long _uid;
        [ProtoMember(1, IsRequired=true, Name="uid", DataFormat=DataFormat.TwosComplement)]
        public long uid
        {
            get { return this._uid; }
            set { this._uid = value; }
        }
    
        /// <summary>
        /// Raw bytes, not a string; decoding is left to whoever reads it.
        /// </summary>
        private byte[] _name;
        [ProtoMember(2, IsRequired=true, Name="name", DataFormat=DataFormat.Default)]
        public byte[] name
        {
            get { return this._name; }
            set { this._name = value; }
        }
    
        private int _power;
        [ProtoMember(3, IsRequired=true, Name="power", DataFormat=DataFormat.TwosComplement)]
        public int power
        {
            get { return this._power; }
            set { this._power = value; }
        }
    
        private int _contribution;
        [ProtoMember(4, IsRequired=true, Name="contribution", DataFormat=DataFormat.TwosComplement)]
        public int contribution
        {
            get { return this._contribution; }
            set { this._contribution = value; }
        }
    
        private bool _is_online;
        [ProtoMember(5, IsRequired=true, Name="is_online", DataFormat=DataFormat.Default)]
        public bool is_online
        {
            get { return this._is_online; }
            set { this._is_online = value; }
        }
    
        private bool _under_atk;
        [ProtoMember(6, IsRequired=true, Name="under_atk", DataFormat=DataFormat.Default)]
        public bool under_atk
        {
            get { return this._under_atk; }
            set { this._under_atk = value; }
        }
    
        private int _header = default(int);
        [DefaultValue(default(int)), ProtoMember(7, IsRequired=false, Name="header", DataFormat=DataFormat.TwosComplement)]
        public int header
        {
            get { return this._header; }
            set { this._header = value; }
        }
    
        /// <summary>
        /// An int, distinct from pos below, which is a nested Position message.
        /// </summary>
        private int _position = default(int);
        [DefaultValue(default(int)), ProtoMember(8, IsRequired=false, Name="position", DataFormat=DataFormat.TwosComplement)]
        public int position
        {
            get { return this._position; }
            set { this._position = value; }
        }
    
        private int _week_score = default(int);
        [DefaultValue(default(int)), ProtoMember(9, IsRequired=false, Name="week_score", DataFormat=DataFormat.TwosComplement)]
        public int week_score
        {
            get { return this._week_score; }
            set { this._week_score = value; }
        }
    
        /// <summary>
        /// Null by default and then not written, so a member sent without a location decodes with
        /// pos still null.
        /// </summary>
        private Position _pos;
        [DefaultValue(null), ProtoMember(10, IsRequired=false, Name="pos", DataFormat=DataFormat.Default)]
        public Position pos
        {
            get { return this._pos; }
            set { this._pos = value; }
        }
        /// <summary>
        /// Unknown fields received for a member are held here and re-emitted on serialize. The
        /// store exists only once it is asked for with createIfMissing true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }
}
