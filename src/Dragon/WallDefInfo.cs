/*
 * Protobuf-net contract nested inside the wall responses, with two required long hp values and two
 * optional int time values. The longs use varints, so values far beyond the int range encode
 * without loss.
 */
namespace Dragon
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "WallDefInfo")]
	public class WallDefInfo : global::ProtoBuf.IExtensible
	{
		public WallDefInfo() {}
		
		private long _curhp;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="curhp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long curhp
		{
			get { return _curhp; }
			set { _curhp = value; }
		}
		/// <summary>
		/// This class enforces no relation between curhp and maxhp; any pair of longs is accepted
		/// and serialized.
		/// </summary>
		private long _maxhp;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="maxhp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long maxhp
		{
			get { return _maxhp; }
			set { _maxhp = value; }
		}
		/// <summary>
		/// Optional with a 0 default, so 0 is never written and a reader cannot tell an explicit 0
		/// from an absent endtime. breaktime behaves the same way.
		/// </summary>
		private int _endtime = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int endtime
		{
			get { return _endtime; }
			set { _endtime = value; }
		}
		private int _breaktime = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="breaktime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int breaktime
		{
			get { return _breaktime; }
			set { _breaktime = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
