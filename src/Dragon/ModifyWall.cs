/*
 * A single-field request message whose only content is an optional int type, encoded by
 * protobuf-net.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    [Serializable, ProtoContract(Name="ModifyWall")]
    public class ModifyWall : IExtensible
    {
        /// <summary>
        /// The default 0 is not sent, so a type of 0 with no extension data produces an empty
        /// message body.
        /// </summary>
        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }
}
