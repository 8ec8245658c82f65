/*
 * Pairs a required Result with a list of ActivityObject entries under tag 2. The list is created
 * with the object and has no setter, so deserialization appends into it. An empty list sends
 * nothing and reads back as an empty list, never as null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message UserActivityRes, as ClientReceiver.ActivitiesAndLegions.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserActivityRes")]
    public partial class UserActivityRes : IExtensible
    {
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private readonly List<ActivityObject> _list = new List<ActivityObject>();
        [ProtoMember(2, Name="list", DataFormat=DataFormat.Default)]
        public List<ActivityObject> list
        {
            get { return this._list; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
