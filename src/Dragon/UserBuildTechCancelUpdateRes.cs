/*
 * Carries an always-written result and an optional ResourceData add under tag 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message UserBuildTechCancelUpdateRes, as ClientReceiver.DragonsAndApparatus.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserBuildTechCancelUpdateRes")]
    public partial class UserBuildTechCancelUpdateRes : IExtensible
    {
        private Result _result;
        /// <summary>
        /// IsRequired forces tag 1 onto the wire even when result is at its default.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private ResourceData _add;
        /// <summary>
        /// Null unless tag 2 was received, so callers need a null check before reading the returned
        /// resources.
        /// </summary>
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="add", DataFormat=DataFormat.Default)]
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
