/*
 * Answers a transport query with a required Result, three target fields (icon, uid and level),
 * need_time, tax_rate, max_quantity and four own_ resource amounts, under tags 1 to 11. The
 * integer fields are varints skipped while zero, while need_time and max_quantity use fixed-size
 * encodings. Every field except result falls back to zero when absent, so a reader must treat zero
 * as possibly unsent.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message TransportInfoRes, as ResourceTransportView.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="TransportInfoRes")]
    public partial class TransportInfoRes : IExtensible
    {
        /// <summary>
        /// Marked required, so it is not dropped for matching a default value the way the optional
        /// fields are.
        /// </summary>
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private int _target_icon = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="target_icon", DataFormat=DataFormat.TwosComplement)]
        public int target_icon
        {
            get { return this._target_icon; }
            set { this._target_icon = value; }
        }

        private long _target_uid = default(long);
        [DefaultValue(default(long)), ProtoMember(3, IsRequired=false, Name="target_uid", DataFormat=DataFormat.TwosComplement)]
        public long target_uid
        {
            get { return this._target_uid; }
            set { this._target_uid = value; }
        }

        /// <summary>
        /// FixedSize writes this double as eight raw bytes whenever it is non-zero, whatever its
        /// size. A zero is skipped like the other optional fields.
        /// </summary>
        private double _need_time = default(double);
        [DefaultValue(default(double)), ProtoMember(4, IsRequired=false, Name="need_time", DataFormat=DataFormat.FixedSize)]
        public double need_time
        {
            get { return this._need_time; }
            set { this._need_time = value; }
        }

        /// <summary>
        /// A plain int with no stated scale. The class does not limit it, so negative values or
        /// values above 100 pass through unchanged.
        /// </summary>
        private int _tax_rate = default(int);
        [DefaultValue(default(int)), ProtoMember(5, IsRequired=false, Name="tax_rate", DataFormat=DataFormat.TwosComplement)]
        public int tax_rate
        {
            get { return this._tax_rate; }
            set { this._tax_rate = value; }
        }

        /// <summary>
        /// Sent as a float in four fixed bytes, which keeps only about seven significant digits. An
        /// amount of 16,777,217 therefore comes back as 16,777,216, and comparing it with an
        /// integer resource count shows that rounding.
        /// </summary>
        private float _max_quantity = default(float);
        [DefaultValue(default(float)), ProtoMember(6, IsRequired=false, Name="max_quantity", DataFormat=DataFormat.FixedSize)]
        public float max_quantity
        {
            get { return this._max_quantity; }
            set { this._max_quantity = value; }
        }

        private int _target_level = default(int);
        [DefaultValue(default(int)), ProtoMember(7, IsRequired=false, Name="target_level", DataFormat=DataFormat.TwosComplement)]
        public int target_level
        {
            get { return this._target_level; }
            set { this._target_level = value; }
        }

        /// <summary>
        /// The four own_ fields here are int, so each stays at or below 2,147,483,647. TransportRes
        /// uses long for the same names, so copying a value from there needs an explicit cast,
        /// which wraps for anything larger.
        /// </summary>
        private int _own_coin = default(int);
        [DefaultValue(default(int)), ProtoMember(8, IsRequired=false, Name="own_coin", DataFormat=DataFormat.TwosComplement)]
        public int own_coin
        {
            get { return this._own_coin; }
            set { this._own_coin = value; }
        }

        private int _own_wood = default(int);
        [DefaultValue(default(int)), ProtoMember(9, IsRequired=false, Name="own_wood", DataFormat=DataFormat.TwosComplement)]
        public int own_wood
        {
            get { return this._own_wood; }
            set { this._own_wood = value; }
        }

        private int _own_stone = default(int);
        [DefaultValue(default(int)), ProtoMember(10, IsRequired=false, Name="own_stone", DataFormat=DataFormat.TwosComplement)]
        public int own_stone
        {
            get { return this._own_stone; }
            set { this._own_stone = value; }
        }

        private int _own_steel = default(int);
        [DefaultValue(default(int)), ProtoMember(11, IsRequired=false, Name="own_steel", DataFormat=DataFormat.TwosComplement)]
        public int own_steel
        {
            get { return this._own_steel; }
            set { this._own_steel = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
