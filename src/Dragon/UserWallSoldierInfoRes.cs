/*
 * Protobuf-net response contract returning a required Result, an optional long curhp, a repeated
 * Soldier list and an optional WallDefInfo. Unlike UserAddWallHpRes and UserResetBreakWallRes,
 * only result is required, so curhp is omitted when zero and wallinfo when null.
 */
namespace Dragon
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "UserWallSoldierInfoRes")]
	public class UserWallSoldierInfoRes : global::ProtoBuf.IExtensible
	{
		public UserWallSoldierInfoRes() {}
		
		private Result _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		/// <summary>
		/// Optional long with a default of 0, so zero is not sent and a missing value reads back as
		/// 0. Any negative value takes the full ten varint bytes.
		/// </summary>
		private long _curhp = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="curhp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long curhp
		{
			get { return _curhp; }
			set { _curhp = value; }
		}
		private readonly global::System.Collections.Generic.List<Soldier> _soldiers = new global::System.Collections.Generic.List<Soldier>();
		[global::ProtoBuf.ProtoMember(3, Name="soldiers", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Soldier> soldiers
		{
			get { return _soldiers; }
		}
		/// <summary>
		/// Optional nested message. A null value means field 4 was absent, so check for null before
		/// reading its hp values.
		/// </summary>
		private WallDefInfo _wallinfo = null;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="wallinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public WallDefInfo wallinfo
		{
			get { return _wallinfo; }
			set { _wallinfo = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
