/*
 * Carries a reply as a protobuf-net contract: a result that is always written, plus nid, x and y,
 * which are written only when nonzero, so a receiver reads 0 both for an absent field and for a
 * real 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message to CS_EMPTY_RESOURCE (3008): the result, the guide step and the empty resource tile the guide marches to.
    /// </summary>
    [Serializable, ProtoContract(Name="QueryEmptyResourceRes")]
    public partial class QueryEmptyResourceRes : IExtensible
    {
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private int _nid = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="nid", DataFormat=DataFormat.TwosComplement)]
        public int nid
        {
            get { return this._nid; }
            set { this._nid = value; }
        }

        /// <summary>
        /// x and y are plain varints, so a tile at (120, 45) takes one byte each after its tag,
        /// while a negative coordinate would take ten.
        /// </summary>
        private int _x = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="x", DataFormat=DataFormat.TwosComplement)]
        public int x
        {
            get { return this._x; }
            set { this._x = value; }
        }

        private int _y = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="y", DataFormat=DataFormat.TwosComplement)]
        public int y
        {
            get { return this._y; }
            set { this._y = value; }
        }

        /// <summary>
        /// Unknown fields read from the wire are kept here and written back when the object is
        /// serialized again.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
