/*
 * Describes one alliance as a protobuf-net message. Names and text are raw byte arrays, settings
 * are ints and bools, the leader and vice leader are nested AllianceMemberInfo messages, and
 * members and applicants are repeated lists. Fields 1 to 12 are marked required, so protobuf-net
 * writes the value-type ones even when they hold zero or false. Fields 15 to 19 are optional with
 * declared defaults and are left off the wire when they equal them. Anything received that matches
 * no member is kept in the extension store and goes back out on the next serialize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    [Serializable, ProtoContract(Name="AllianceInfo")]
    public class AllianceInfo : IExtensible
    {
        /// <summary>
        /// Carried as raw bytes with no text encoding applied here, so callers decide how to turn
        /// it into a string and back.
        /// </summary>
        private byte[] _a_id;
        [ProtoMember(1, IsRequired=true, Name="a_id", DataFormat=DataFormat.Default)]
        public byte[] a_id
        {
            get { return this._a_id; }
            set { this._a_id = value; }
        }
    
        private byte[] _a_name;
        [ProtoMember(2, IsRequired=true, Name="a_name", DataFormat=DataFormat.Default)]
        public byte[] a_name
        {
            get { return this._a_name; }
            set { this._a_name = value; }
        }
    
        private byte[] _short_name;
        [ProtoMember(3, IsRequired=true, Name="short_name", DataFormat=DataFormat.Default)]
        public byte[] short_name
        {
            get { return this._short_name; }
            set { this._short_name = value; }
        }
    
        /// <summary>
        /// No member uses field number 4, so a field 4 arriving from a peer lands in the extension
        /// store rather than in a property. Field numbers are the wire identity: renaming a
        /// property is harmless, but renumbering breaks compatibility.
        /// </summary>
        private int _honour;
        /// <summary>
        /// Plain varint encoding: a small positive honour takes one byte, while a negative one such
        /// as -1 takes ten.
        /// </summary>
        [ProtoMember(5, IsRequired=true, Name="honour", DataFormat=DataFormat.TwosComplement)]
        public int honour
        {
            get { return this._honour; }
            set { this._honour = value; }
        }
    
        private int _flag;
        [ProtoMember(6, IsRequired=true, Name="flag", DataFormat=DataFormat.TwosComplement)]
        public int flag
        {
            get { return this._flag; }
            set { this._flag = value; }
        }
    
        private byte[] _declaration;
        [ProtoMember(7, IsRequired=true, Name="declaration", DataFormat=DataFormat.Default)]
        public byte[] declaration
        {
            get { return this._declaration; }
            set { this._declaration = value; }
        }
    
        private bool _is_public_apply;
        [ProtoMember(8, IsRequired=true, Name="is_public_apply", DataFormat=DataFormat.Default)]
        public bool is_public_apply
        {
            get { return this._is_public_apply; }
            set { this._is_public_apply = value; }
        }
    
        private int _apply_power;
        [ProtoMember(9, IsRequired=true, Name="apply_power", DataFormat=DataFormat.TwosComplement)]
        public int apply_power
        {
            get { return this._apply_power; }
            set { this._apply_power = value; }
        }
    
        private byte[] _language;
        [ProtoMember(10, IsRequired=true, Name="language", DataFormat=DataFormat.Default)]
        public byte[] language
        {
            get { return this._language; }
            set { this._language = value; }
        }
    
        /// <summary>
        /// Holds a whole AllianceMemberInfo, so the leader's uid, power and other details travel
        /// inline with the alliance.
        /// </summary>
        private AllianceMemberInfo _leader;
        [ProtoMember(11, IsRequired=true, Name="leader", DataFormat=DataFormat.Default)]
        public AllianceMemberInfo leader
        {
            get { return this._leader; }
            set { this._leader = value; }
        }
    
        private AllianceMemberInfo _vice_leader;
        [ProtoMember(12, IsRequired=true, Name="vice_leader", DataFormat=DataFormat.Default)]
        public AllianceMemberInfo vice_leader
        {
            get { return this._vice_leader; }
            set { this._vice_leader = value; }
        }
    
        /// <summary>
        /// Get-only and created with the object, so it is never null; callers add or clear entries
        /// instead of assigning a new list. protobuf-net appends each repeated entry it reads to
        /// this list, so deserializing into an instance that already has members adds to them.
        /// </summary>
        private readonly List<AllianceMemberInfo> _member_info = new List<AllianceMemberInfo>();
        [ProtoMember(13, Name="member_info", DataFormat=DataFormat.Default)]
        public List<AllianceMemberInfo> member_info
        {
            get { return this._member_info; }
        }
    
        /// <summary>
        /// Same repeated pattern as member_info: an empty list writes nothing and reads back empty.
        /// </summary>
        private readonly List<AllianceMemberInfo> _apply_info = new List<AllianceMemberInfo>();
        [ProtoMember(14, Name="apply_info", DataFormat=DataFormat.Default)]
        public List<AllianceMemberInfo> apply_info
        {
            get { return this._apply_info; }
        }
    
        /// <summary>
        /// False is the default and is not written, so a receiver cannot tell a false from an
        /// absent field.
        /// </summary>
        private bool _leader_absence = default(bool);
        [DefaultValue(default(bool)), ProtoMember(15, IsRequired=false, Name="leader_absence", DataFormat=DataFormat.Default)]
        public bool leader_absence
        {
            get { return this._leader_absence; }
            set { this._leader_absence = value; }
        }
    
        private bool _applied = default(bool);
        [DefaultValue(default(bool)), ProtoMember(16, IsRequired=false, Name="applied", DataFormat=DataFormat.Default)]
        public bool applied
        {
            get { return this._applied; }
            set { this._applied = value; }
        }
    
        /// <summary>
        /// Omitted when zero, and a reader missing the field keeps the initializer's 0.
        /// member_info.Count is a separate value, and nothing here keeps the two in step.
        /// </summary>
        private int _alliance_member_num = default(int);
        [DefaultValue(default(int)), ProtoMember(17, IsRequired=false, Name="alliance_member_num", DataFormat=DataFormat.TwosComplement)]
        public int alliance_member_num
        {
            get { return this._alliance_member_num; }
            set { this._alliance_member_num = value; }
        }
    
        private int _allianceLanguage = default(int);
        [DefaultValue(default(int)), ProtoMember(18, IsRequired=false, Name="allianceLanguage", DataFormat=DataFormat.TwosComplement)]
        public int allianceLanguage
        {
            get { return this._allianceLanguage; }
            set { this._allianceLanguage = value; }
        }
    
        private byte[] _foreignManifesto;
        [DefaultValue(null), ProtoMember(19, IsRequired=false, Name="foreignManifesto", DataFormat=DataFormat.Default)]
        public byte[] foreignManifesto
        {
            get { return this._foreignManifesto; }
            set { this._foreignManifesto = value; }
        }
        /// <summary>
        /// Lets protobuf-net store unknown fields on this instance. The store is created lazily,
        /// only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }
}
