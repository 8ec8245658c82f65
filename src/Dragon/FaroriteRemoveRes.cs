/*
 * Decodes the reply to a removal: an optional result plus type, x and y in fields 2 to 4, each a
 * varint.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Answer to FaroriteRemoveReq (7109): the tile taken out of the collection folder.
    /// </summary>
    [Serializable, ProtoContract(Name="FaroriteRemoveRes")]
    public partial class FaroriteRemoveRes : IExtensible
    {
        private Result _result = null;
        /// <summary>
        /// result starts null and stays null if field 1 is absent.
        /// </summary>
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private int _type = default(int);
        /// <summary>
        /// Numbering here is shifted by one from FaroriteRemoveReq, where type, x and y are fields
        /// 1 to 3; only the tag numbers bind each side, so each class must keep its own.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        private int _x = default(int);
        /// <summary>
        /// x and y decode to 0 both when the server sends 0 and when it omits them.
        /// </summary>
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

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
