/*
 * Carries a month card reward reply in which all three members, the result, the OnceMonthCard and
 * the ResourceData, are optional nested messages that start out null.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message UserGiveMonthCardRewardRes to UserGiveMonthCardRewardReq (7502): the card whose
    /// daily reward was given, the days left on it, and the reward.
    /// </summary>
    [Serializable, ProtoContract(Name="UserGiveMonthCardRewardRes")]
    public partial class UserGiveMonthCardRewardRes : IExtensible
    {
        /// <summary>
        /// Unlike most replies here, result is not required. A null result is skipped when writing
        /// and stays null after decoding a reply without tag 1.
        /// </summary>
        private Result _result = null;
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private OnceMonthCard _card = null;
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="card", DataFormat=DataFormat.Default)]
        public OnceMonthCard card
        {
            get { return this._card; }
            set { this._card = value; }
        }

        /// <summary>
        /// A reply may carry card without add, or add without card, so each needs its own null
        /// check.
        /// </summary>
        private ResourceData _add = null;
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="add", DataFormat=DataFormat.Default)]
        public ResourceData add
        {
            get { return this._add; }
            set { this._add = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
