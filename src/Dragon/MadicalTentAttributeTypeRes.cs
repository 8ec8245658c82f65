/*
 * Carries a reply in protobuf-net form: a result in tag 1 that must be present, plus an optional
 * MadicalTent in tag 2 and a ResourceData cost in tag 3. Both optional members stay null when
 * their tags are absent from the data.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message MadicalTentAttributeTypeRes, as ClientReceiver.ActivitiesAndLegions.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="MadicalTentAttributeTypeRes")]
    public partial class MadicalTentAttributeTypeRes : IExtensible
    {
        private Result _result;
        /// <summary>
        /// Marked IsRequired, so it is written on every serialization. The two optional members
        /// below are skipped whenever they equal their null default.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private MadicalTent _info;
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="info", DataFormat=DataFormat.Default)]
        public MadicalTent info
        {
            get { return this._info; }
            set { this._info = value; }
        }

        private ResourceData _cost;
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="cost", DataFormat=DataFormat.Default)]
        public ResourceData cost
        {
            get { return this._cost; }
            set { this._cost = value; }
        }

        private IExtension extensionObject;
        /// <summary>
        /// Gives protobuf-net a lazily created store for tags this class doesn't declare. Unknown
        /// fields are kept on read and written back on re-serialization.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
