/*
 * A response message describing the caller's alliance standing: a required have_or_not flag, an
 * optional AllianceInfo and several optional counters. Every optional field carries a default, so
 * protobuf-net writes it only when it differs from false, 0 or null.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    [Serializable, ProtoContract(Name="GetAllianceResponse")]
    public class GetAllianceResponse : IExtensible
    {
        /// <summary>
        /// Required, so always written. Nothing in this class ties it to info, so a reader should
        /// check info for null on its own.
        /// </summary>
        private bool _have_or_not;
        [ProtoMember(1, IsRequired=true, Name="have_or_not", DataFormat=DataFormat.Default)]
        public bool have_or_not
        {
            get { return this._have_or_not; }
            set { this._have_or_not = value; }
        }
    
        /// <summary>
        /// A whole AllianceInfo nested inline; it is null when the sender left field 2 out.
        /// </summary>
        private AllianceInfo _info;
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="info", DataFormat=DataFormat.Default)]
        public AllianceInfo info
        {
            get { return this._info; }
            set { this._info = value; }
        }
    
        private bool _first_in_or_not = default(bool);
        [DefaultValue(default(bool)), ProtoMember(3, IsRequired=false, Name="first_in_or_not", DataFormat=DataFormat.Default)]
        public bool first_in_or_not
        {
            get { return this._first_in_or_not; }
            set { this._first_in_or_not = value; }
        }
    
        /// <summary>
        /// The counters from here on all default to 0. A counter of 0 cannot be told apart on the
        /// wire from one never set, since both decode to the initializer's 0.
        /// </summary>
        private int _daily_contribution = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="daily_contribution", DataFormat=DataFormat.TwosComplement)]
        public int daily_contribution
        {
            get { return this._daily_contribution; }
            set { this._daily_contribution = value; }
        }
    
        private int _contribution = default(int);
        [DefaultValue(default(int)), ProtoMember(5, IsRequired=false, Name="contribution", DataFormat=DataFormat.TwosComplement)]
        public int contribution
        {
            get { return this._contribution; }
            set { this._contribution = value; }
        }
    
        private int _welfare_times = default(int);
        [DefaultValue(default(int)), ProtoMember(6, IsRequired=false, Name="welfare_times", DataFormat=DataFormat.TwosComplement)]
        public int welfare_times
        {
            get { return this._welfare_times; }
            set { this._welfare_times = value; }
        }
    
        private int _daily_help_contribution = default(int);
        [DefaultValue(default(int)), ProtoMember(7, IsRequired=false, Name="daily_help_contribution", DataFormat=DataFormat.TwosComplement)]
        public int daily_help_contribution
        {
            get { return this._daily_help_contribution; }
            set { this._daily_help_contribution = value; }
        }
        /// <summary>
        /// Keeps unrecognized fields from the response so they survive a decode and re-encode
        /// cycle.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }
}
