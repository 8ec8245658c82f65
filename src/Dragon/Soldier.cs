/*
 * Describes one soldier stack as a count in field 1 and an id in field 2. The same message is
 * reused inside spy reports and training replies.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message Soldier, as ArmyDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="Soldier")]
    public partial class Soldier : IExtensible
    {
        private int _soldier_num = default(int);
        /// <summary>
        /// A count of 0 is the default and is skipped on the wire, so an empty stack and a missing
        /// field read back the same.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="soldier_num", DataFormat=DataFormat.TwosComplement)]
        public int soldier_num
        {
            get { return this._soldier_num; }
            set { this._soldier_num = value; }
        }

        private int _soldier_id = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="soldier_id", DataFormat=DataFormat.TwosComplement)]
        public int soldier_id
        {
            get { return this._soldier_id; }
            set { this._soldier_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
