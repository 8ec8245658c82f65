/*
 * A request sending two optional ints: an area id at tag 1 and a type at tag 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message MadicalTentAttributeTypeReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="MadicalTentAttributeTypeReq")]
    public partial class MadicalTentAttributeTypeReq : IExtensible
    {
        /// <summary>
        /// Each is a varint left out when zero, so an area id of zero and a type of zero together
        /// produce an empty message.
        /// </summary>
        private int _areaID = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="areaID", DataFormat=DataFormat.TwosComplement)]
        public int areaID
        {
            get { return this._areaID; }
            set { this._areaID = value; }
        }

        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        /// <summary>
        /// Keeps unknown fields from a decode so they are written back out on re-encode.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
