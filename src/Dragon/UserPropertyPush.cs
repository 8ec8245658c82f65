/*
 * Pushed message body carrying one optional ResourceData named owned at tag 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Pushed message UserPropertyPush, as ClientReceiver.ActivitiesAndLegions.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserPropertyPush")]
    public partial class UserPropertyPush : IExtensible
    {
        /// <summary>
        /// Null whenever the push carries no field 1, so a handler must check it before reading its
        /// contents. A repeated field 1 is merged into the same object.
        /// </summary>
        private ResourceData _owned;
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="owned", DataFormat=DataFormat.Default)]
        public ResourceData owned
        {
            get { return this._owned; }
            set { this._owned = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
