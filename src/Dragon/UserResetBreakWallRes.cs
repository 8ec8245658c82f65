/*
 * Protobuf-net response contract returning a required Result, WallDefInfo and ResourceData,
 * followed by a repeated Soldier list under field 4. Its first three fields match UserAddWallHpRes
 * in number and type.
 */
namespace Dragon
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "UserResetBreakWallRes")]
	public class UserResetBreakWallRes : global::ProtoBuf.IExtensible
	{
		public UserResetBreakWallRes() {}
		
		private Result _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		private WallDefInfo _wallinfo;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="wallinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public WallDefInfo wallinfo
		{
			get { return _wallinfo; }
			set { _wallinfo = value; }
		}
		private ResourceData _cost;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ResourceData cost
		{
			get { return _cost; }
			set { _cost = value; }
		}
		/// <summary>
		/// Getter-only list that is never replaced, so deserialization adds each field-4 record to
		/// it. Reading into a reused instance therefore appends to earlier soldiers instead of
		/// clearing them. An empty list contributes no bytes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Soldier> _soldiers = new global::System.Collections.Generic.List<Soldier>();
		[global::ProtoBuf.ProtoMember(4, Name="soldiers", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Soldier> soldiers
		{
			get { return _soldiers; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
