/*
 * Protobuf-net response contract returning a required Result, WallDefInfo and ResourceData. All
 * three are marked required and so are always emitted.
 */
namespace Dragon
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "UserAddWallHpRes")]
	public class UserAddWallHpRes : global::ProtoBuf.IExtensible
	{
		public UserAddWallHpRes() {}
		
		private Result _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		/// <summary>
		/// WallDefInfo is the contract defined in this namespace, so it is written as a
		/// length-prefixed nested message carrying its own hp and time fields.
		/// </summary>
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
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
