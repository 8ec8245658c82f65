/*
 * Declares the protobuf-net contracts for battle and scout reports: a single report entry, the
 * list reply that nests entries, the category reply that nests whole list replies, and the two
 * delete replies. Every class but the entry has a required result, and the entry's required field
 * is base. The other scalars are optional, the lists have getters only, and each class has an
 * extension store that holds fields the class does not declare.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// One battle report of a list: its key, time, read mark and type (base), the report itself
    /// (report), the tile it was made at (x, y) and its battle id for the replay (battle_id).
    /// </summary>
    [Serializable, ProtoContract(Name="MsgWarReportInfo")]
    public partial class MsgWarReportInfo : IExtensible
    {
        /// <summary>
        /// The @ prefix lets the C# keyword base serve as the property name, while the wire name
        /// stays base under tag 1.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="base", DataFormat=DataFormat.Default)]
        public MsgWarReportBase @base { get; set; }

        /// <summary>
        /// An optional nested message that stays null unless tag 2 arrives.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="report", DataFormat=DataFormat.Default)]
        public WarReport report { get; set; }

        [ProtoMember(3, IsRequired=false, Name="x", DataFormat=DataFormat.TwosComplement)]
        public int x { get; set; }

        [ProtoMember(4, IsRequired=false, Name="y", DataFormat=DataFormat.TwosComplement)]
        public int y { get; set; }

        /// <summary>
        /// Raw bytes rather than a string, so any text decoding is up to the code that reads it.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="battle_id", DataFormat=DataFormat.Default)]
        public byte[] battle_id { get; set; }

        /// <summary>
        /// Created only when GetExtensionObject is called with createIfMissing true, and null until
        /// then.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Reply to MsgWarReportListReq (2524): the reports of one category (type, WarInfoSortType)
    /// older than the one asked, and how many of the category are unread. The answer to
    /// MsgWarReportTypeReq (2523) holds one of these a category with its newest report.
    /// </summary>
    [Serializable, ProtoContract(Name="MsgWarReportListRes")]
    public partial class MsgWarReportListRes : IExtensible
    {
        /// <summary>
        /// Because IsRequired is set, protobuf-net writes this result on every serialize, even when
        /// it holds its default.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result { get; set; }

        [ProtoMember(2, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type { get; set; }

        [ProtoMember(3, IsRequired=false, Name="unread", DataFormat=DataFormat.TwosComplement)]
        public int unread { get; set; }

        /// <summary>
        /// There is no setter, so protobuf-net adds decoded entries to this existing list. The list
        /// is never null and stays empty when no tag 4 entries arrive.
        /// </summary>
        private readonly List<MsgWarReportInfo> _list = new List<MsgWarReportInfo>();
        [ProtoMember(4, Name="list", DataFormat=DataFormat.Default)]
        public List<MsgWarReportInfo> list
        {
            get { return this._list; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>Reply to MsgWarReportTypeReq (2523): each category that has reports.</summary>
    [Serializable, ProtoContract(Name="MsgWarReportTypeRes")]
    public partial class MsgWarReportTypeRes : IExtensible
    {
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result { get; set; }

        /// <summary>
        /// Each element is a complete MsgWarReportListRes with its own result, type, unread count
        /// and entries, decoded the same way as a standalone list reply.
        /// </summary>
        private readonly List<MsgWarReportListRes> _types = new List<MsgWarReportListRes>();
        [ProtoMember(2, Name="types", DataFormat=DataFormat.Default)]
        public List<MsgWarReportListRes> types
        {
            get { return this._types; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>Reply to WarReportDel (2525): the reports deleted of the category.</summary>
    [Serializable, ProtoContract(Name="WarReportDelRes")]
    public partial class WarReportDelRes : IExtensible
    {
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result { get; set; }

        /// <summary>
        /// The member is not marked packed, so each id is written as its own varint under tag 2. As
        /// two's complement, a negative long takes ten bytes.
        /// </summary>
        private readonly List<long> _ids = new List<long>();
        [ProtoMember(2, Name="ids", DataFormat=DataFormat.TwosComplement)]
        public List<long> ids
        {
            get { return this._ids; }
        }

        [ProtoMember(3, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>Reply to SpyInfoReq (2550): the scout reports.</summary>
    [Serializable, ProtoContract(Name="SpyInfoRes")]
    public partial class SpyInfoRes : IExtensible
    {
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result { get; set; }

        /// <summary>
        /// This follows the same getter-only pattern as the report lists, so it is empty rather
        /// than null when there are no scout reports.
        /// </summary>
        private readonly List<SpyInfo> _list = new List<SpyInfo>();
        [ProtoMember(2, Name="list", DataFormat=DataFormat.Default)]
        public List<SpyInfo> list
        {
            get { return this._list; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>Reply to DelSpyInfoReq (2552): the scout report deleted.</summary>
    [Serializable, ProtoContract(Name="DelSpyInfoRes")]
    public partial class DelSpyInfoRes : IExtensible
    {
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result { get; set; }

        /// <summary>
        /// The scout report id is bytes, while WarReportDelRes carries long ids, so the two kinds
        /// of report are keyed by different types.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="spy_id", DataFormat=DataFormat.Default)]
        public byte[] spy_id { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
