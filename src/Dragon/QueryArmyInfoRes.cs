/*
 * Answers with a required Result and an optional GoForBattleInfo under tag 2, serialized by
 * protobuf-net.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message QueryArmyInfoRes, as ClientReceiver.MapServer.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="QueryArmyInfoRes")]
    public partial class QueryArmyInfoRes : IExtensible
    {
        private Result _result;
        /// <summary>
        /// Required tag 1 has no default to compare against, so it is always written.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// Null by default and not written while null, so code that reads a decoded reply must
        /// check info for null before using it.
        /// </summary>
        private GoForBattleInfo _info;
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="info", DataFormat=DataFormat.Default)]
        public GoForBattleInfo info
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
