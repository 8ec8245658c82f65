/*
 * A request message for creating an alliance. The name and declaration are required byte arrays,
 * while the short name and language are optional and omitted when null or 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    [Serializable, ProtoContract(Name="CreateAllianceRequest")]
    public class CreateAllianceRequest : IExtensible
    {
        /// <summary>
        /// Text travels as raw bytes: the sender encodes and the receiver decodes, and this class
        /// fixes no encoding.
        /// </summary>
        private byte[] _a_name;
        [ProtoMember(1, IsRequired=true, Name="a_name", DataFormat=DataFormat.Default)]
        public byte[] a_name
        {
            get { return this._a_name; }
            set { this._a_name = value; }
        }
    
        private byte[] _declaration;
        [ProtoMember(2, IsRequired=true, Name="declaration", DataFormat=DataFormat.Default)]
        public byte[] declaration
        {
            get { return this._declaration; }
            set { this._declaration = value; }
        }
    
        private byte[] _s_name;
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="s_name", DataFormat=DataFormat.Default)]
        public byte[] s_name
        {
            get { return this._s_name; }
            set { this._s_name = value; }
        }
    
        /// <summary>
        /// Language is an int here, whereas AllianceInfo carries a byte-array language plus a
        /// separate int allianceLanguage. A value of 0 is not written.
        /// </summary>
        private int _language = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="language", DataFormat=DataFormat.TwosComplement)]
        public int language
        {
            get { return this._language; }
            set { this._language = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }
}
