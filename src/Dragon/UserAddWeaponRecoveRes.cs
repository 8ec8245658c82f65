/*
 * Protobuf-net response contract with a required Result and ResourceData plus two required ints,
 * armyid and recove. All four are emitted on every serialization; the ints use varint encoding,
 * and the two object fields defer to their own types' encoding.
 */
namespace Dragon
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "UserAddWeaponRecoveRes")]
	public class UserAddWeaponRecoveRes : global::ProtoBuf.IExtensible
	{
		public UserAddWeaponRecoveRes() {}
		
		private Result _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		private ResourceData _cost;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ResourceData cost
		{
			get { return _cost; }
			set { _cost = value; }
		}
		/// <summary>
		/// Same name, type and field number as armyid in UserAddWeaponRecoveReq.
		/// </summary>
		private int _armyid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="armyid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int armyid
		{
			get { return _armyid; }
			set { _armyid = value; }
		}
		/// <summary>
		/// recove is written even when 0. For example, 300 encodes as key 0x20 followed by the
		/// varint bytes 0xAC 0x02.
		/// </summary>
		private int _recove;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="recove", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int recove
		{
			get { return _recove; }
			set { _recove = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
