/*
 * Returns a required Result together with the icon and last integers in tags 2 and 3. The two
 * integers are varints left off while zero, so a last of zero and a missing last read the same.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message to CS_ICON_UPLOAD (1008), as ThaneChangeIconView reads it through message 3008: the result, the uploaded head and the seconds until the next upload.
    /// </summary>
    [Serializable, ProtoContract(Name="UploadIconRes")]
    public partial class UploadIconRes : IExtensible
    {
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private int _icon = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="icon", DataFormat=DataFormat.TwosComplement)]
        public int icon
        {
            get { return this._icon; }
            set { this._icon = value; }
        }

        /// <summary>
        /// Stored exactly as sent, with no unit conversion. The class keeps no record of when it
        /// arrived, so counting down from it means tracking elapsed time elsewhere.
        /// </summary>
        private int _last = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="last", DataFormat=DataFormat.TwosComplement)]
        public int last
        {
            get { return this._last; }
            set { this._last = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
