/*
 * Holds a required result, then serverid, type, x, y, an isopen flag and an optional ResourceData
 * cost under tags 2 to 7. Every optional field starts at its default, so whatever the server omits
 * reads back as 0, false or null.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message UserCrossDoorInfoRes, as PlayerDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserCrossDoorInfoRes")]
    public partial class UserCrossDoorInfoRes : IExtensible
    {
        private Result _result;
        /// <summary>
        /// IsRequired writes tag 1 even when result is at its default.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private int _serverid = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="serverid", DataFormat=DataFormat.TwosComplement)]
        public int serverid
        {
            get { return this._serverid; }
            set { this._serverid = value; }
        }

        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        private int _x = default(int);
        /// <summary>
        /// x and y are separate 32-bit varints; a coordinate of 0 is omitted on write, so 0 and
        /// absent look the same.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="x", DataFormat=DataFormat.TwosComplement)]
        public int x
        {
            get { return this._x; }
            set { this._x = value; }
        }

        private int _y = default(int);
        [DefaultValue(default(int)), ProtoMember(5, IsRequired=false, Name="y", DataFormat=DataFormat.TwosComplement)]
        public int y
        {
            get { return this._y; }
            set { this._y = value; }
        }

        private bool _isopen = default(bool);
        /// <summary>
        /// false equals the DefaultValue and is not written; only true ever appears on the wire.
        /// </summary>
        [DefaultValue(default(bool)), ProtoMember(6, IsRequired=false, Name="isopen", DataFormat=DataFormat.Default)]
        public bool isopen
        {
            get { return this._isopen; }
            set { this._isopen = value; }
        }

        private ResourceData _cost;
        /// <summary>
        /// Null when the server sent no cost, so check before reading.
        /// </summary>
        [DefaultValue(null), ProtoMember(7, IsRequired=false, Name="cost", DataFormat=DataFormat.Default)]
        public ResourceData cost
        {
            get { return this._cost; }
            set { this._cost = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
