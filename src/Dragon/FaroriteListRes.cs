/*
 * Decodes a reply with an optional result, an int type and a repeated PBFarorite list in fields 1
 * to 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Answer to FaroriteListReq (7107): the page asked for (0 the places kept, 1 the enemies) and its tiles.
    /// </summary>
    [Serializable, ProtoContract(Name="FaroriteListRes")]
    public partial class FaroriteListRes : IExtensible
    {
        /// <summary>
        /// result is optional here and starts null, so a reply without field 1 leaves it null.
        /// </summary>
        private Result _result = null;
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        private readonly List<PBFarorite> _list = new List<PBFarorite>();
        /// <summary>
        /// The list is created once and never replaced; protobuf-net appends each field-3 entry to
        /// it in wire order, so three entries give Count 3 and none give an empty list.
        /// </summary>
        [ProtoMember(3, Name="list", DataFormat=DataFormat.Default)]
        public List<PBFarorite> list
        {
            get { return this._list; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
