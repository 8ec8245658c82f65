/*
 * A response message with a required Result, optional x and y coordinates that default to 0, and
 * an optional WallStatus, all mapped by protobuf-net attributes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    [Serializable, ProtoContract(Name="RebuildCityRes")]
    public class RebuildCityRes : IExtensible
    {
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }
    
        /// <summary>
        /// 0 is the default and is not written, so a rebuild at coordinate 0 reads back the same as
        /// one with no coordinate.
        /// </summary>
        private int _x = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="x", DataFormat=DataFormat.TwosComplement)]
        public int x
        {
            get { return this._x; }
            set { this._x = value; }
        }
    
        private int _y = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="y", DataFormat=DataFormat.TwosComplement)]
        public int y
        {
            get { return this._y; }
            set { this._y = value; }
        }
    
        /// <summary>
        /// The same WallStatus type as in ModifyWallRes and OutFireRes, here under field number 4;
        /// it is null when absent.
        /// </summary>
        private WallStatus _status;
        [DefaultValue(null), ProtoMember(4, IsRequired=false, Name="status", DataFormat=DataFormat.Default)]
        public WallStatus status
        {
            get { return this._status; }
            set { this._status = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }
}
