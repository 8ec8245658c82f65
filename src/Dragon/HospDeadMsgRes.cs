/*
 * A reply that carries a required Result and a repeated list of HospitalDead records, each decoded
 * as a nested message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message HospDeadMsgRes, as ClientReceiver.DragonsAndApparatus.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="HospDeadMsgRes")]
    public partial class HospDeadMsgRes : IExtensible
    {
        /// <summary>
        /// Required at tag 1 and written with no default check; it starts as null until it is set
        /// or decoded.
        /// </summary>
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// Readonly and never null; decoding appends each record in wire order.
        /// </summary>
        private readonly List<HospitalDead> _list = new List<HospitalDead>();
        [ProtoMember(2, Name="list", DataFormat=DataFormat.Default)]
        public List<HospitalDead> list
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
