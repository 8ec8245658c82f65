/*
 * Search answer holding a required result plus a tile position (x, y) and a count num, all three
 * optional integers left out when zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Answer to SearchMapReq (2532): the tile found (x, y) and the map searches left (num).
    /// </summary>
    [Serializable, ProtoContract(Name="SearchMapRes")]
    public partial class SearchMapRes : IExtensible
    {
        /// <summary>
        /// result is IsRequired, so protobuf-net writes it every time, default or not.
        /// </summary>
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// A found tile at (0, 0) is indistinguishable on the wire from no tile, since both
        /// coordinates are then omitted; callers should judge success from result.
        /// </summary>
        private int _x = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="x", DataFormat=DataFormat.TwosComplement)]
        public int x
        {
            get { return this._x; }
            set { this._x = value; }
        }

        private int _y = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="y", DataFormat=DataFormat.TwosComplement)]
        public int y
        {
            get { return this._y; }
            set { this._y = value; }
        }

        /// <summary>
        /// A num of 0 is not sent and reads back as 0.
        /// </summary>
        private int _num = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="num", DataFormat=DataFormat.TwosComplement)]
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
