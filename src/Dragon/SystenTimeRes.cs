/*
 * Holds the server's reply to a clock request: a required outcome in field 1 and the clock text as
 * raw bytes in field 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message SystenTimeRes (2706), as ClientReceiver.AccountProfile.cs uses it: the server clock as text
    /// "yyyy-MM-dd HH:mm:ss", the form of LoginResponse.timestr.
    /// </summary>
    [Serializable, ProtoContract(Name="SystenTimeRes")]
    public partial class SystenTimeRes : IExtensible
    {
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private byte[] _timestr = null;
        /// <summary>
        /// Kept as bytes, so callers decode and parse the text themselves. Null means the field was
        /// absent, and parsing must handle that before it assumes the documented format.
        /// </summary>
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="timestr", DataFormat=DataFormat.Default)]
        public byte[] timestr
        {
            get { return this._timestr; }
            set { this._timestr = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
