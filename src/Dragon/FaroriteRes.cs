/*
 * Decodes a reply holding an optional result and one optional PBFarorite in field 2, both left
 * null when absent.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Answer to FaroriteReq (7108): the tile kept in the player's collection folder.
    /// </summary>
    [Serializable, ProtoContract(Name="FaroriteRes")]
    public partial class FaroriteRes : IExtensible
    {
        private Result _result = null;
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private PBFarorite _info = null;
        /// <summary>
        /// info is a nested message, written length-delimited under tag byte 0x12, that is (2
        /// &lt;&lt; 3) | 2; it is null when the server omits it, so check it before use.
        /// </summary>
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="info", DataFormat=DataFormat.Default)]
        public PBFarorite info
        {
            get { return this._info; }
            set { this._info = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
