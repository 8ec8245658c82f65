/*
 * Protobuf-net response contract with three required members under fields 1 to 3: a Result, a
 * ResourceData named add and an MsgAllApparatusInfo. Each is written on every serialization, and
 * since none has an initialiser, the object fields start null.
 */
namespace Dragon
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "UserCancelUpLvApparatusRes")]
	public class UserCancelUpLvApparatusRes : global::ProtoBuf.IExtensible
	{
		public UserCancelUpLvApparatusRes() {}
		
		private Result _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		private ResourceData _add;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="add", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ResourceData add
		{
			get { return _add; }
			set { _add = value; }
		}
		/// <summary>
		/// DataFormat.Default means the encoding of MsgAllApparatusInfo is decided by its own type.
		/// </summary>
		private MsgAllApparatusInfo _apparatus;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="apparatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public MsgAllApparatusInfo apparatus
		{
			get { return _apparatus; }
			set { _apparatus = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
