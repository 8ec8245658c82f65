/*
 * Decoded reply holding a boolean marketing flag, two optional ResourceData values named actual
 * and expect, and a repeated list of MarketEventInfo entries. protobuf-net assigns the first three
 * by tag and appends each tag-4 record to the list, so a reader gets false and null for whatever
 * the sender left out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message UserMarketBookInfoRes, as MarketView.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserMarketBookInfoRes")]
    public partial class UserMarketBookInfoRes : IExtensible
    {
        /// <summary>
        /// false is the default and is not written, so a missing flag and false decode the same.
        /// </summary>
        private bool _marketing = default(bool);
        [DefaultValue(default(bool)), ProtoMember(1, IsRequired=false, Name="marketing", DataFormat=DataFormat.Default)]
        public bool marketing
        {
            get { return this._marketing; }
            set { this._marketing = value; }
        }

        private ResourceData _actual;
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="actual", DataFormat=DataFormat.Default)]
        public ResourceData actual
        {
            get { return this._actual; }
            set { this._actual = value; }
        }

        private ResourceData _expect;
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="expect", DataFormat=DataFormat.Default)]
        public ResourceData expect
        {
            get { return this._expect; }
            set { this._expect = value; }
        }

        /// <summary>
        /// Prefixed with @ because event is a C# keyword. The wire name stays event, and the list
        /// only grows during deserialization.
        /// </summary>
        private readonly List<MarketEventInfo> _event = new List<MarketEventInfo>();
        [ProtoMember(4, Name="event", DataFormat=DataFormat.Default)]
        public List<MarketEventInfo> @event
        {
            get { return this._event; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
