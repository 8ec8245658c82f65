/*
 * Decoded reply consisting solely of a repeated OnceMonthCard list at tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message UserMonthCardRes, as RechargeDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserMonthCardRes")]
    public partial class UserMonthCardRes : IExtensible
    {
        /// <summary>
        /// Never null and has no setter. Each tag-1 record is appended in wire order, so a reply
        /// with no cards leaves the list with Count 0.
        /// </summary>
        private readonly List<OnceMonthCard> _cardlist = new List<OnceMonthCard>();
        [ProtoMember(1, Name="cardlist", DataFormat=DataFormat.Default)]
        public List<OnceMonthCard> cardlist
        {
            get { return this._cardlist; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
