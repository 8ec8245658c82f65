/*
 * Pairs a type and a tid with a nested ResourceData under tags 1 to 3. The numbering differs from
 * TaskDraw, where tid is tag 1 and type is tag 2, so bytes of one message read as the other would
 * swap those two fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message TaskDrawRes, as TaskDataBase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="TaskDrawRes")]
    public partial class TaskDrawRes : IExtensible
    {
        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        /// <summary>
        /// Null by default and written as a length-prefixed nested message only when set. While it
        /// is null, tag 2 is left out entirely and a reader gets null back.
        /// </summary>
        private ResourceData _add;
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="add", DataFormat=DataFormat.Default)]
        public ResourceData add
        {
            get { return this._add; }
            set { this._add = value; }
        }

        private int _tid = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="tid", DataFormat=DataFormat.TwosComplement)]
        public int tid
        {
            get { return this._tid; }
            set { this._tid = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
