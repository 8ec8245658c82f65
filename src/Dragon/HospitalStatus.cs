/*
 * Holds the hospital state exchanged through protobuf-net: three lists of Soldier, a list of
 * CureTimes, one AutoCure sub-message and three integer times, each bound to a fixed field number.
 * The lists are created once and have no setters, so decoding fills them in place, and callers
 * change their contents instead of replacing them. Fields whose numbers this class does not
 * declare are kept in the extension object and written back on re-serialize.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;


namespace Dragon
{
    [ProtoContract(Name = @"HospitalStatus")]
    [Serializable]
    public class HospitalStatus : IExtensible
    {
        public HospitalStatus() {}
        
        /// <summary>
        /// Readonly and initialized here, so soldiers is never null. protobuf-net adds each decoded
        /// Soldier to this same list, so decoding into an instance that already holds items appends
        /// to them. autocures, ctimes and allSoldiers behave the same way.
        /// </summary>
        private readonly List<global::Dragon.Soldier> _soldiers = new List<global::Dragon.Soldier>();
        [ProtoMember(1, Name = @"soldiers")]
        public List<global::Dragon.Soldier> soldiers
        {
            get { return _soldiers; }
        }

  
        private readonly List<global::Dragon.Soldier> _autocures = new List<global::Dragon.Soldier>();
        [ProtoMember(2, Name = @"autocures")]
        public List<global::Dragon.Soldier> autocures
        {
            get { return _autocures; }
        }

        private AutoCure _autocure;
        /// <summary>
        /// Members are matched on the wire by field number, not by name, so tag 3 must stay
        /// unchanged for peers to keep reading autocure. It is the one member in this class marked
        /// required.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"autocure")]
        public AutoCure autocure
        {
            get { return _autocure; }
            set { _autocure = value; }
        }

        private readonly List<CureTimes> _ctimes = new List<CureTimes>();
        [ProtoMember(4, Name = @"ctimes")]
        public List<CureTimes> ctimes
        {
            get { return _ctimes; }
        }

        private readonly List<global::Dragon.Soldier> _allSoldiers = new List<global::Dragon.Soldier>();
        [ProtoMember(5, Name = @"allSoldiers")]
        public List<global::Dragon.Soldier> allSoldiers
        {
            get { return _allSoldiers; }
        }

        private int _autoDeadTime = default(int);
        /// <summary>
        /// Optional with default 0: a zero is not written, and an absent tag reads back as 0, so a
        /// receiver cannot tell "not sent" from zero. The two time fields below work the same way.
        /// TwosComplement is the plain varint form, where any negative value takes ten bytes.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"autoDeadTime", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int autoDeadTime
        {
            get { return _autoDeadTime; }
            set { _autoDeadTime = value; }
        }

        private int _all_cured_need_time = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"all_cured_need_time", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int all_cured_need_time
        {
            get { return _all_cured_need_time; }
            set { _all_cured_need_time = value; }
        }

        private int _cure_one_need_time = default(int);
        [ProtoMember(8, IsRequired = false, Name = @"cure_one_need_time", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int cure_one_need_time
        {
            get { return _cure_one_need_time; }
            set { _cure_one_need_time = value; }
        }

        private IExtension extensionObject;
        /// <summary>
        /// Creates the store for unrecognised fields lazily, only when createIfMissing is true.
        /// protobuf-net calls this while reading and writing, so fields from a newer schema survive
        /// a decode followed by an encode.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
