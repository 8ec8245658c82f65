/*
 * A response message with a required Result, optional x and y coordinates, and two optional
 * ResourceData messages, cost and add. Unlike MoveCity, the coordinates here are optional, so a 0
 * coordinate is not written and reads back as 0 from the initializer.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    [Serializable, ProtoContract(Name="MoveCityRes")]
    public class MoveCityRes : IExtensible
    {
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }
    
        /// <summary>
        /// Because 0 is the default, a result at coordinate 0 cannot be told apart from one without
        /// coordinates.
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
        /// cost and add are separate ResourceData fields, numbers 4 and 5; each stays null when not
        /// sent.
        /// </summary>
        private ResourceData _cost;
        [DefaultValue(null), ProtoMember(4, IsRequired=false, Name="cost", DataFormat=DataFormat.Default)]
        public ResourceData cost
        {
            get { return this._cost; }
            set { this._cost = value; }
        }
    
        private ResourceData _add;
        [DefaultValue(null), ProtoMember(5, IsRequired=false, Name="add", DataFormat=DataFormat.Default)]
        public ResourceData add
        {
            get { return this._add; }
            set { this._add = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }
}
