/*
 * Encodes that reply with protobuf-net. The result in tag 1 is required and written every time,
 * while num in tag 2 is an optional int varint.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Answer to MapSearchTimeReq (2533) and to MapSearchTimeBuyReq (2534, one more search bought): the map
    /// searches left (num).
    /// </summary>
    [Serializable, ProtoContract(Name="MapSearchTimeRes")]
    public partial class MapSearchTimeRes : IExtensible
    {
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private int _num = default(int);
        /// <summary>
        /// A count of zero is skipped on write and reads back as zero. A reply with none left and
        /// one that omits num cannot be told apart.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="num", DataFormat=DataFormat.TwosComplement)]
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
