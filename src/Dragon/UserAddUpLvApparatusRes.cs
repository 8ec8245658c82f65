/*
 * Carries a result that is always serialized, an optional ResourceData cost, an optional
 * MsgAllApparatusInfo snapshot and an int battle. protobuf-net matches fields by their ProtoMember
 * tag numbers, so renumbering a tag breaks the exchange with the peer, while renaming or
 * reordering the properties does not.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message UserAddUpLvApparatusRes, as ClientReceiver.DragonsAndApparatus.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserAddUpLvApparatusRes")]
    public partial class UserAddUpLvApparatusRes : IExtensible
    {
        private Result _result;
        /// <summary>
        /// IsRequired makes protobuf-net write tag 1 even when result holds its default value.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private ResourceData _cost;
        /// <summary>
        /// Stays null when tag 2 is missing from the received bytes, so readers must check it
        /// before use.
        /// </summary>
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="cost", DataFormat=DataFormat.Default)]
        public ResourceData cost
        {
            get { return this._cost; }
            set { this._cost = value; }
        }

        private MsgAllApparatusInfo _apparatus;
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="apparatus", DataFormat=DataFormat.Default)]
        public MsgAllApparatusInfo apparatus
        {
            get { return this._apparatus; }
            set { this._apparatus = value; }
        }

        private int _battle = default(int);
        /// <summary>
        /// A battle of 0 equals the DefaultValue and is not written, so a received 0 cannot be told
        /// apart from an absent tag 4.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="battle", DataFormat=DataFormat.TwosComplement)]
        public int battle
        {
            get { return this._battle; }
            set { this._battle = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
