/*
 * Protobuf-net response contract with a required Result followed by two required ints, weapon_id
 * and recover_at, under fields 2 and 3.
 */
namespace Dragon
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "UserWeaponBreakRes")]
	public class UserWeaponBreakRes : global::ProtoBuf.IExtensible
	{
		public UserWeaponBreakRes() {}
		
		private Result _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		private int _weapon_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="weapon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int weapon_id
		{
			get { return _weapon_id; }
			set { _weapon_id = value; }
		}
		/// <summary>
		/// Required varint, so a zero recover_at still appears on the wire as key 0x18 and byte
		/// 0x00.
		/// </summary>
		private int _recover_at;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="recover_at", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int recover_at
		{
			get { return _recover_at; }
			set { _recover_at = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
