/*
 * Reply holding a required result and a map position split into user_x and user_y, both optional
 * integers dropped from the wire when zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message SearchUserByBattleRes, as ClientReceiver.ActivitiesAndLegions.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="SearchUserByBattleRes")]
    public partial class SearchUserByBattleRes : IExtensible
    {
        /// <summary>
        /// Because result is marked required, it is serialized even at its default, so it is the
        /// only field always present in the output.
        /// </summary>
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// A user at (0, 37) sends only user_y; user_x reads back as its default 0.
        /// </summary>
        private int _user_x = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="user_x", DataFormat=DataFormat.TwosComplement)]
        public int user_x
        {
            get { return this._user_x; }
            set { this._user_x = value; }
        }

        private int _user_y = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="user_y", DataFormat=DataFormat.TwosComplement)]
        public int user_y
        {
            get { return this._user_y; }
            set { this._user_y = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
