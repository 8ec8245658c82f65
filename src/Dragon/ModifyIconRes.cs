/*
 * Answers an icon change with a required Result and the icon number now in place, both serialized
 * by protobuf-net.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message to CS_ICON_MODIFY (1004), as ClientReceiver.IconAndTalents.cs uses it: the result and the new head.
    /// </summary>
    [Serializable, ProtoContract(Name="ModifyIconRes")]
    public partial class ModifyIconRes : IExtensible
    {
        private Result _result;
        /// <summary>
        /// Required tag 1 has no DefaultValue, so the serializer never skips it as a default.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private int _iconID = default(int);
        /// <summary>
        /// Tag 2 is skipped when 0; TwosComplement encodes it as a plain varint, so a negative ID
        /// costs ten bytes.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="iconID", DataFormat=DataFormat.TwosComplement)]
        public int iconID
        {
            get { return this._iconID; }
            set { this._iconID = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
