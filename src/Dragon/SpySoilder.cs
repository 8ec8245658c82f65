/*
 * Describes one soldier count inside a SpyArmyInfo: a number in field 1 and a type code in field
 * 2. It differs from Soldier only in its names, since both hold two TwosComplement ints at tags 1
 * and 2, so the same bytes read alike into either.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message SpySoilder, as ReconInfoDetailView.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="SpySoilder")]
    public partial class SpySoilder : IExtensible
    {
        private int _iNum = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="iNum", DataFormat=DataFormat.TwosComplement)]
        public int iNum
        {
            get { return this._iNum; }
            set { this._iNum = value; }
        }

        private int _iType = default(int);
        /// <summary>
        /// A type of 0 is the default and is not sent.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="iType", DataFormat=DataFormat.TwosComplement)]
        public int iType
        {
            get { return this._iType; }
            set { this._iType = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
