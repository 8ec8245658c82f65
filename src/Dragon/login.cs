/*
 * Defines protobuf-net messages around a login request. LoginRequest carries identity, platform
 * and device data under tags 1 to 17 and nests a HardwareInfo and an EventInfo as optional
 * sub-messages. RedPointInfo and MadicalTent are separate, standalone records. Every LoginRequest
 * field is optional, so a sender fills in only what applies, and null byte arrays, null
 * sub-messages and zero integers are left out and read back as null or 0. Each class keeps unknown
 * tags in its own extension object and writes them out again on re-serialize.
 */
using System;
using ProtoBuf;

namespace Dragon{
    [ProtoContract(Name = @"EventInfo")]
    [Serializable]
    public class EventInfo : IExtensible
    {
        public EventInfo() {}
        
        /// <summary>
        /// Like the other byte[] members in this file, stored as opaque bytes with no
        /// interpretation here. A null value means the tag is omitted entirely.
        /// </summary>
        private byte[] _appsflyerid = null;
        [ProtoMember(1, IsRequired = false, Name = @"appsflyerid", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] appsflyerid
        {
            get { return _appsflyerid; }
            set { _appsflyerid = value; }
        }

        private int _advertiser_tracking_enabled = default(int);
        /// <summary>
        /// An int used as a flag rather than a bool, so any value is accepted. Because 0 is not
        /// written, a value of 0 and a missing field decode the same. application_tracking_enabled
        /// at tag 3 follows the same rule.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"advertiser_tracking_enabled", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int advertiser_tracking_enabled
        {
            get { return _advertiser_tracking_enabled; }
            set { _advertiser_tracking_enabled = value; }
        }

        private int _application_tracking_enabled = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"application_tracking_enabled", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int application_tracking_enabled
        {
            get { return _application_tracking_enabled; }
            set { _application_tracking_enabled = value; }
        }

        private byte[] _advertiser_id = null;
        [ProtoMember(4, IsRequired = false, Name = @"advertiser_id", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] advertiser_id
        {
            get { return _advertiser_id; }
            set { _advertiser_id = value; }
        }

        private byte[] _country = null;
        [ProtoMember(5, IsRequired = false, Name = @"country", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] country
        {
            get { return _country; }
            set { _country = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [ProtoContract(Name = @"RedPointInfo")]
    [Serializable]
    public class RedPointInfo : IExtensible
    {
        public RedPointInfo() {}
        
        private int _type = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private bool _hasread = default(bool);
        /// <summary>
        /// Only true is written. False and an absent tag both decode as false.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"hasread", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool hasread
        {
            get { return _hasread; }
            set { _hasread = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [ProtoContract(Name = @"MadicalTent")]
    [Serializable]
    public class MadicalTent : IExtensible
    {
        public MadicalTent() {}
        
        /// <summary>
        /// Unlike RedPointInfo, every MadicalTent member is required, so each is written even at 0
        /// or false, and an encoded instance always carries tags 1 to 3.
        /// </summary>
        private int _areaID;
        [ProtoMember(1, IsRequired = true, Name = @"areaID", DataFormat = DataFormat.TwosComplement)]
        public int areaID
        {
            get { return _areaID; }
            set { _areaID = value; }
        }

        private bool _isHaveFreeChance;
        /// <summary>
        /// A required bool, so false is still written, unlike RedPointInfo.hasread. The receiver
        /// therefore gets an explicit false on the wire.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"isHaveFreeChance", DataFormat = DataFormat.Default)]
        public bool isHaveFreeChance
        {
            get { return _isHaveFreeChance; }
            set { _isHaveFreeChance = value; }
        }

        private int _attributeType;
        [ProtoMember(3, IsRequired = true, Name = @"attributeType", DataFormat = DataFormat.TwosComplement)]
        public int attributeType
        {
            get { return _attributeType; }
            set { _attributeType = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [ProtoContract(Name = @"LoginRequest")]
    [Serializable]
    public class LoginRequest : IExtensible
    {
        public LoginRequest() {}
        
        private byte[] _openid = null;
        [ProtoMember(1, IsRequired = false, Name = @"openid", DataFormat = DataFormat.Default)]

        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] openid
        {
            get { return _openid; }
            set { _openid = value; }
        }

        private int _os = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"os", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int os
        {
            get { return _os; }
            set { _os = value; }
        }

        /// <summary>
        /// Null by default and omitted while null. Decoding a request without tag 3 leaves hardware
        /// null, so readers must check it before dereferencing.
        /// </summary>
        private HardwareInfo _hardware = null;
        [ProtoMember(3, IsRequired = false, Name = @"hardware", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public HardwareInfo hardware
        {
            get { return _hardware; }
            set { _hardware = value; }
        }

        private int _platform = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"platform", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int platform
        {
            get { return _platform; }
            set { _platform = value; }
        }

        /// <summary>
        /// access_token, pf, pfkey and pay_token are passed through as opaque bytes with no
        /// processing here. Each one is written only when non-null.
        /// </summary>
        private byte[] _access_token = null;
        [ProtoMember(5, IsRequired = false, Name = @"access_token", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] access_token
        {
            get { return _access_token; }
            set { _access_token = value; }
        }

        private byte[] _pf = null;
        [ProtoMember(6, IsRequired = false, Name = @"pf", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] pf
        {
            get { return _pf; }
            set { _pf = value; }
        }

        private byte[] _pfkey = null;
        [ProtoMember(7, IsRequired = false, Name = @"pfkey", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] pfkey
        {
            get { return _pfkey; }
            set { _pfkey = value; }
        }

        private byte[] _pay_token = null;
        [ProtoMember(8, IsRequired = false, Name = @"pay_token", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] pay_token
        {
            get { return _pay_token; }
            set { _pay_token = value; }
        }

        private int _action = default(int);
        /// <summary>
        /// action and type are separate integer fields at tags 9 and 12. Nothing here validates
        /// their values, and 0 in either is indistinguishable from an absent field.
        /// </summary>
        [ProtoMember(9, IsRequired = false, Name = @"action", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int action
        {
            get { return _action; }
            set { _action = value; }
        }

        private int _zoneid = default(int);
        /// <summary>
        /// Tag 10 here, while Position uses tag 3 for its own zoneid. The names match, but each
        /// message owns its own numbering, so the two are not interchangeable on the wire.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name = @"zoneid", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int zoneid
        {
            get { return _zoneid; }
            set { _zoneid = value; }
        }

        private int _is_wxvip = default(int);
        [ProtoMember(11, IsRequired = false, Name = @"is_wxvip", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int is_wxvip
        {
            get { return _is_wxvip; }
            set { _is_wxvip = value; }
        }

        private int _type = default(int);
        [ProtoMember(12, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Raw bytes rather than a version type, so any comparison is left to the reader, which
        /// first has to choose an encoding.
        /// </summary>
        private byte[] _client_version = null;
        [ProtoMember(13, IsRequired = false, Name = @"client_version", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] client_version
        {
            get { return _client_version; }
            set { _client_version = value; }
        }

        private byte[] _language = null;
        [ProtoMember(14, IsRequired = false, Name = @"language", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] language
        {
            get { return _language; }
            set { _language = value; }
        }

        private byte[] _deviceid = null;
        [ProtoMember(15, IsRequired = false, Name = @"deviceid", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] deviceid
        {
            get { return _deviceid; }
            set { _deviceid = value; }
        }

        private EventInfo _eventinfo = null;
        /// <summary>
        /// Nested EventInfo at tag 16. Its fields are optional too, so a non-null EventInfo with
        /// all defaults still writes tag 16 with an empty body and decodes as a non-null EventInfo,
        /// which is not the same as null.
        /// </summary>
        [ProtoMember(16, IsRequired = false, Name = @"eventinfo", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EventInfo eventinfo
        {
            get { return _eventinfo; }
            set { _eventinfo = value; }
        }

        private byte[] _unique_deviceid = null;
        /// <summary>
        /// Tag 17 follows deviceid at tag 15. The two device identifiers are independent byte
        /// fields, and neither is derived from the other here.
        /// </summary>
        [ProtoMember(17, IsRequired = false, Name = @"unique_deviceid", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] unique_deviceid
        {
            get { return _unique_deviceid; }
            set { _unique_deviceid = value; }
        }

        private IExtension extensionObject;
        /// <summary>
        /// Returns the lazily created store for tags this request does not declare, so newer client
        /// fields pass through intact when the message is decoded and re-encoded.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
