/*
 * Sends areaid, worktype and num as varints under tags 1 to 3, all optional on the wire.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserChangeFarmerTeamReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserChangeFarmerTeamReq")]
    public partial class UserChangeFarmerTeamReq : IExtensible
    {
        private int _areaid = default(int);
        /// <summary>
        /// Every field defaults to 0 and a 0 value is not written, so a request with all three
        /// fields at zero serializes to no bytes at all.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="areaid", DataFormat=DataFormat.TwosComplement)]
        public int areaid
        {
            get { return this._areaid; }
            set { this._areaid = value; }
        }

        private int _worktype = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="worktype", DataFormat=DataFormat.TwosComplement)]
        public int worktype
        {
            get { return this._worktype; }
            set { this._worktype = value; }
        }

        private int _num = default(int);
        /// <summary>
        /// num is a signed int; TwosComplement writes a negative count as a ten-byte varint rather
        /// than refusing it.
        /// </summary>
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
