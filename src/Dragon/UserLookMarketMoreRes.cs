/*
 * Holds a decoded reply describing one user (an integer icon, a long uid and raw name bytes), a
 * repeated list of UserMarketMoreInfo entries and an optional Result. protobuf-net fills it by tag
 * number, 1 to 5. Scalar fields left at zero or null are omitted when written, so readers see 0
 * and null for anything the sender did not set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message UserLookMarketMoreRes, as MarketDetailsView.cs uses it, and its result (a refusal's error code).
    /// </summary>
    [Serializable, ProtoContract(Name="UserLookMarketMoreRes")]
    public partial class UserLookMarketMoreRes : IExtensible
    {
        private int _icon = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="icon", DataFormat=DataFormat.TwosComplement)]
        public int icon
        {
            get { return this._icon; }
            set { this._icon = value; }
        }

        /// <summary>
        /// A uid of 0 is never written, so an absent uid and uid 0 decode alike. A negative value
        /// costs ten payload bytes under TwosComplement.
        /// </summary>
        private long _uid = default(long);
        [DefaultValue(default(long)), ProtoMember(2, IsRequired=false, Name="uid", DataFormat=DataFormat.TwosComplement)]
        public long uid
        {
            get { return this._uid; }
            set { this._uid = value; }
        }

        /// <summary>
        /// Kept as raw bytes rather than a string: no text decoding happens here, so any conversion
        /// to text is the reader's job.
        /// </summary>
        private byte[] _sName = null;
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="sName", DataFormat=DataFormat.Default)]
        public byte[] sName
        {
            get { return this._sName; }
            set { this._sName = value; }
        }

        private readonly List<UserMarketMoreInfo> _list = new List<UserMarketMoreInfo>();
        [ProtoMember(4, Name="list", DataFormat=DataFormat.Default)]
        public List<UserMarketMoreInfo> list
        {
            get { return this._list; }
        }

        private Result _result;
        [DefaultValue(null), ProtoMember(5, IsRequired=false, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
