/*
 * Reports dragon state in one reply: a result that is always written, a repeated list of
 * AllDragonInfo, nine float bonuses, two int times, and a dragon ID with its float value. Every
 * optional scalar defaults to zero and is left off the wire at zero. A reader therefore sees zero
 * both when the server sent zero and when it sent nothing. Floats use FixedSize and take four
 * bytes after the tag whenever they are written; ints use TwosComplement varints.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message UserDragonInfoAck, as ClientReceiver.DragonsAndApparatus.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserDragonInfoAck")]
    public partial class UserDragonInfoAck : IExtensible
    {
        /// <summary>
        /// Tag 1 is required, so protobuf-net writes it even when every other field is skipped.
        /// </summary>
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// Filled by appending during decoding; an empty list and a missing field decode the same
        /// way.
        /// </summary>
        private readonly List<AllDragonInfo> _allDragonInfo = new List<AllDragonInfo>();
        [ProtoMember(2, Name="allDragonInfo", DataFormat=DataFormat.Default)]
        public List<AllDragonInfo> allDragonInfo
        {
            get { return this._allDragonInfo; }
        }

        /// <summary>
        /// FixedSize stores the float as 32 raw bits, so 0.5 and 1000.25 both cost five bytes with
        /// the one-byte tag. Only an exact 0 is skipped.
        /// </summary>
        private float _iGoldAdd = default(float);
        [DefaultValue(default(float)), ProtoMember(3, IsRequired=false, Name="iGoldAdd", DataFormat=DataFormat.FixedSize)]
        public float iGoldAdd
        {
            get { return this._iGoldAdd; }
            set { this._iGoldAdd = value; }
        }

        private float _iWoodAdd = default(float);
        [DefaultValue(default(float)), ProtoMember(4, IsRequired=false, Name="iWoodAdd", DataFormat=DataFormat.FixedSize)]
        public float iWoodAdd
        {
            get { return this._iWoodAdd; }
            set { this._iWoodAdd = value; }
        }

        private float _iStoneAdd = default(float);
        [DefaultValue(default(float)), ProtoMember(5, IsRequired=false, Name="iStoneAdd", DataFormat=DataFormat.FixedSize)]
        public float iStoneAdd
        {
            get { return this._iStoneAdd; }
            set { this._iStoneAdd = value; }
        }

        private float _iIronAdd = default(float);
        [DefaultValue(default(float)), ProtoMember(6, IsRequired=false, Name="iIronAdd", DataFormat=DataFormat.FixedSize)]
        public float iIronAdd
        {
            get { return this._iIronAdd; }
            set { this._iIronAdd = value; }
        }

        private float _iAllAdd = default(float);
        [DefaultValue(default(float)), ProtoMember(7, IsRequired=false, Name="iAllAdd", DataFormat=DataFormat.FixedSize)]
        public float iAllAdd
        {
            get { return this._iAllAdd; }
            set { this._iAllAdd = value; }
        }

        private float _iAtkAdd = default(float);
        [DefaultValue(default(float)), ProtoMember(8, IsRequired=false, Name="iAtkAdd", DataFormat=DataFormat.FixedSize)]
        public float iAtkAdd
        {
            get { return this._iAtkAdd; }
            set { this._iAtkAdd = value; }
        }

        private float _iDefAdd = default(float);
        [DefaultValue(default(float)), ProtoMember(9, IsRequired=false, Name="iDefAdd", DataFormat=DataFormat.FixedSize)]
        public float iDefAdd
        {
            get { return this._iDefAdd; }
            set { this._iDefAdd = value; }
        }

        private float _iTroopAdd = default(float);
        [DefaultValue(default(float)), ProtoMember(10, IsRequired=false, Name="iTroopAdd", DataFormat=DataFormat.FixedSize)]
        public float iTroopAdd
        {
            get { return this._iTroopAdd; }
            set { this._iTroopAdd = value; }
        }

        private float _iSpeedAdd = default(float);
        [DefaultValue(default(float)), ProtoMember(11, IsRequired=false, Name="iSpeedAdd", DataFormat=DataFormat.FixedSize)]
        public float iSpeedAdd
        {
            get { return this._iSpeedAdd; }
            set { this._iSpeedAdd = value; }
        }

        /// <summary>
        /// TwosComplement writes a plain varint. For example, 100 takes one byte after the tag and
        /// 1000 takes two. Any negative value takes ten bytes, because it is sign-extended to 64
        /// bits.
        /// </summary>
        private int _iGetTime = default(int);
        [DefaultValue(default(int)), ProtoMember(12, IsRequired=false, Name="iGetTime", DataFormat=DataFormat.TwosComplement)]
        public int iGetTime
        {
            get { return this._iGetTime; }
            set { this._iGetTime = value; }
        }

        private int _iUseTime = default(int);
        [DefaultValue(default(int)), ProtoMember(13, IsRequired=false, Name="iUseTime", DataFormat=DataFormat.TwosComplement)]
        public int iUseTime
        {
            get { return this._iUseTime; }
            set { this._iUseTime = value; }
        }

        /// <summary>
        /// An ID of zero is never written and reads back the same as a missing one.
        /// </summary>
        private int _iDragonID = default(int);
        [DefaultValue(default(int)), ProtoMember(14, IsRequired=false, Name="iDragonID", DataFormat=DataFormat.TwosComplement)]
        public int iDragonID
        {
            get { return this._iDragonID; }
            set { this._iDragonID = value; }
        }

        /// <summary>
        /// The same four-byte FixedSize rule applies here as to the bonus floats above.
        /// </summary>
        private float _iDragonValue = default(float);
        [DefaultValue(default(float)), ProtoMember(15, IsRequired=false, Name="iDragonValue", DataFormat=DataFormat.FixedSize)]
        public float iDragonValue
        {
            get { return this._iDragonValue; }
            set { this._iDragonValue = value; }
        }

        /// <summary>
        /// Collects tags this class does not declare, such as anything above 15, so they survive a
        /// decode and re-encode. Extensible creates the store only when protobuf-net asks with
        /// createIfMissing set.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
