using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message CanSendDragon, as DragonCliffDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="CanSendDragon")]
    public partial class CanSendDragon : IExtensible
    {
        private int _iPlaceNum = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="iPlaceNum", DataFormat=DataFormat.TwosComplement)]
        public int iPlaceNum
        {
            get { return this._iPlaceNum; }
            set { this._iPlaceNum = value; }
        }

        private int _iLevel = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="iLevel", DataFormat=DataFormat.TwosComplement)]
        public int iLevel
        {
            get { return this._iLevel; }
            set { this._iLevel = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
